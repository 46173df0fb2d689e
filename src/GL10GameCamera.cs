/*
 * Runs the pop-in, idle prompt and press-out animations of an object that appears after the last
 * decoration is placed. The ID_Game_Camera event starts ScaleState. ScaleState hands off to
 * GL10GamePhotoRunState, which waits for a tap. The tap leads to GL10GamePhoto_FinishState, which
 * broadcasts ID_Game_Photo and destroys this object. The public helpers below exist so those two
 * external state classes can drive this component's scale and state machine.
 */
using UnityEngine;

public class GL10GameCamera : GL10Base {

	[Header("弹出缩放曲线")]
	public AnimationCurve m_ShowCurver;
	[Header("无操作时提示曲线")]
	public AnimationCurve m_PopCurver;
	[Header("完成时的曲线")]
	public AnimationCurve m_FinishCurver;

	/// <summary>
	/// Grows the object from scale 0 while lowering it from y = bh to y = eh. p.y = 2.1 - f, so f =
	/// 0 gives 2.1 and f = 1 gives 1.1.
	/// </summary>
	protected class ScaleState : BaseState<GL10GameCamera>
	{
		Vector3 p;
		float time;
		private float bh = 2.1f;
		private float eh = 1.1f;
		public int dir = 1;
		public override void Enter (SCTouchObject target)
		{
			this.p = this.Target.Self.position;
			this.time = 0;
			IWSound.zhuangban_xiangji_chuxian();
		}

		public override void Execute (SCTouchObject target)
		{
			Exec01();
		}

		void Exec01()
		{
			// The factor 3 makes the animation last about a third of a second.
			this.time += Time.deltaTime * 3;
			float f = this.Target.m_ShowCurver.Evaluate( Mathf.Clamp01(this.time) );
			Vector3 p = this.p;
			p.y = bh + (eh - bh) * f;
			this.Target.Self.position = p;
			this.Target.Self.localScale = Vector3.one * f;
			if(this.time > 1)
			{
				Target.MainFSM.ChangeState(new GL10GamePhotoRunState());
			}

		}
	}

	public void ScaleFromCurver(float time)
	{
		// Sampled with a time that GL10GamePhotoRunState keeps between 0 and 5, so the curve needs
		// keys across that range.
		this.Self.localScale = Vector3.one * m_PopCurver.Evaluate(time);
	}

	public void FinishFromCurve(float time)
	{
		this.Self.localScale = Vector3.one * m_FinishCurver.Evaluate(time);
	}

	public void TransToFinishState()
	{
		this.MainFSM.ChangeState(new GL10GamePhoto_FinishState());
	}

	public void NothingState()
	{
		this.MainFSM.ChangeState(null);
	}

	public void DestroyMyself()
	{
		GameObject.Destroy(this.gameObject);
	}

	protected override void Awake ()
	{
		base.Awake ();
		EventListener.Add(ID.ID_Game_Camera, new CallbackEvent(this.OnEventCamera));
	}

	protected override void OnEventCamera (IWGameEvent T)
	{
		MainFSM.ChangeState(new ScaleState());
	}

	public void SendMessageToPhoto()
	{
		this.Broadcast(ID.ID_Game_Photo);
	}
}
