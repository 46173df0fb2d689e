/*
 * Color swatch. Between ID_Begin and ID_Finish_Draw, a tap swaps in m_SelectSprite and broadcasts
 * ID_Input_SelectColor with mType and this instance. GL10SelectColor answers that broadcast by
 * restoring the previously chosen swatch through OnReleaseSelected.
 */
using UnityEngine;

public class GL10Select : GL10Base {

	public Sprite m_SelectSprite;
	public bool m_isSelected = false;
	public int mType;

	protected class RunState : BaseState<GL10Select>
	{
		public override bool touchDown (Vector3 t)
		{
			Target.OnSelected();
			IWSound.zhuangban_yanse_xuanqu();
			return base.touchDown (t);
		}

		public override bool touchMove (Vector3 t)
		{
			return base.touchMove (t);
		}

		public override void touchOver (Vector3 t)
		{
			base.touchOver (t);
		}
	}

	private Sprite m_SourceSprite;
	private SpriteRenderer m_Render;
	
	#region event callback
	protected override void Awake ()
	{
		base.Awake ();
		this.m_Render = GetComponent<SpriteRenderer>();
		// The sprite is captured before Start can apply a selection, so OnReleaseSelected returns
		// to the unselected look.
		this.m_SourceSprite = this.m_Render.sprite;

		EventListener.Add(ID.ID_Begin, delegate (IWGameEvent T) {
			this.MainFSM.ChangeState(new RunState());
		} );

		EventListener.Add(ID.ID_Finish_Draw, delegate (IWGameEvent T) {
			this.MainFSM.ChangeState(null);
		} );
	}

	#endregion
	protected override void Start ()
	{
		base.Start ();
		// Swatches with m_isSelected set announce themselves at start, giving a default color.
		if (m_isSelected) 
		{
			this.OnSelected();
		}
	}

	public void OnSelected()
	{
		m_Render.sprite = m_SelectSprite;
		Broadcast(ID.ID_Input_SelectColor, mType , this);
	}

	public void OnReleaseSelected()
	{
		m_Render.sprite = m_SourceSprite;
	}
}
