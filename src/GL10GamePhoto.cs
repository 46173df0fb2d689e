/*
 * Flashes a white overlay, renders the main camera into a temporary texture shown through
 * m_ShowMaterial, then animates the resulting photo into place. The flow runs as a chain of calls.
 * ID_Game_Photo starts GL10GamePhoto_Light, then EnterRenderPhoto runs, then the StartToTakePhotos
 * coroutine. TransfromToEnterState then starts GL10GamePhoto_Enter, which ends in FinishTakePhoto.
 * m_TempRenderTexture is created by the coroutine and released in OnDisable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GL10GamePhoto : GL10Base {
	
	[Header("相底")]
	public Texture2D m_PhotoPrint;
	[Header("照相机")]
	public Camera m_MainCamera;
	[Header("显示照片")]
	public GameObject m_ShowPhoto;
	[Header("显示相框")]
	public GameObject m_ShowPhotoframe;
	[Header("显示材质")]
	public Material m_ShowMaterial;

	[Header("拍照闪光")]
	public GameObject m_WhiteColor;
	[Header("闪光曲线")]
	public AnimationCurve m_LightCurver;

	private void TransfromToEnterState()
	{
		// ID_Came_PhotoLate makes GL10Manager hide the active butterfly, but only after it has
		// already been captured in the texture.
		this.Broadcast(ID.ID_Came_PhotoLate);
		this.MainFSM.ChangeState( new GL10GamePhoto_Enter() );
	}

	private void FinishTakePhoto()
	{
		this.MainFSM.ChangeState( null);
		IWGameFullScreenEffect.Holder(-1f,null);
		IWSound.zhuangban_qingzhu();
	}

	private RenderTexture m_TempRenderTexture;

	private IEnumerator StartToTakePhotos()
	{
		// Waiting for end of frame lets the rendering start after the flash overlay, which was
		// deactivated this frame, is gone.
		yield return new WaitForEndOfFrame();
		m_MainCamera = Camera.main;
		int height = Screen.height;
		// Width is 1.5 times the screen height, e.g. a 720-pixel-high screen gives a 1080x720
		// texture.
		m_TempRenderTexture = RenderTexture.GetTemporary((int)(height * 1.5f), height, 0);

		m_ShowMaterial.SetTexture("_Other", m_TempRenderTexture);

		// The previous active texture is saved and restored afterward, and targetTexture is reset
		// to null, so the camera resumes drawing to the screen.
		RenderTexture mTempActive = RenderTexture.active;

		RenderTexture.active = m_TempRenderTexture;
		m_MainCamera.targetTexture = m_TempRenderTexture;
		m_MainCamera.Render();
		m_MainCamera.targetTexture = null;
		RenderTexture.active = mTempActive;

		m_ShowPhoto.SetActive(true);
		m_ShowPhotoframe.SetActive(true);
		TransfromToEnterState();
	}

	private void EnterRenderPhoto()
	{
		this.m_WhiteColor.SetActive(false);
		this.MainFSM.ChangeState( null);
		StartCoroutine( StartToTakePhotos() );
	}

	protected override void Awake ()
	{
		base.Awake ();
		EventListener.Add(ID.ID_Game_Photo, new CallbackEvent(this.OnEventGamePhoto));
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		// Only a texture actually obtained by the coroutine is released; nulling it prevents a
		// second release on a later disable.
		if (m_TempRenderTexture) 
		{
			RenderTexture.ReleaseTemporary(m_TempRenderTexture);
		}
		m_TempRenderTexture = null;
	}

	protected override void OnEventGamePhoto (IWGameEvent T)
	{
		this.MainFSM.ChangeState(new GL10GamePhoto_Light());
	}

	// 进入动画
	protected class GL10GamePhoto_Enter : BaseState<GL10GamePhoto>
	{
		float time = 0;
		Vector3 begin;
		Vector3 end;
		Vector3 beginAngle;
		public override void Enter (SCTouchObject target)
		{
			this.beginAngle = this.Target.Self.localEulerAngles;
			this.begin = this.Target.Self.position;
			end = begin;
			end.y = 0;

			IWSound.zhuangban_zhaopian_xuanzhuan();
		}

		public override void Execute (SCTouchObject target)
		{
			this.time += Time.deltaTime * 3;

			this.Target.Self.position = this.begin + (this.end - this.begin) * Mathf.Clamp01(time);

			this.Target.Self.localEulerAngles = this.beginAngle + Vector3.forward * 360f * Mathf.Clamp01(time);

			if(this.time > 1)
			{
				this.Target.FinishTakePhoto();
			}
		}
	}

	// 闪光
	protected class GL10GamePhoto_Light : BaseState<GL10GamePhoto>
	{
		float time = 0;
		Color c;
		SpriteRenderer sp;
		public override void Enter (SCTouchObject target)
		{
			this.sp = this.Target.m_WhiteColor.GetComponent<SpriteRenderer>();
			this.c = this.sp.color;

			this.sp.gameObject.SetActive(true);
		}

		public override void Execute (SCTouchObject target)
		{
			this.time += Time.deltaTime * 3;
			this.c.a = this.Target.m_LightCurver.Evaluate( Mathf.Clamp01(this.time));
			this.sp.color = this.c;

			if(this.time > 1)
			{
				this.Target.EnterRenderPhoto();
			}
		}
	}
}
