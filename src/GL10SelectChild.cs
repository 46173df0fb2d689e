/*
 * Draggable decoration piece that GL10SelectThingsBase adds to each of its children. The first
 * touch detaches it from its tray and reveals a shadow in the matching slot of the active
 * butterfly. Dragging the touch point into the slot's collider triggers GotoState. GotoState snaps
 * the piece in, copies its sprite to the slot, advances the decoration sequence and destroys the
 * piece.
 */
using UnityEngine;

public class GL10SelectChild : GL10Base {

	private Sprite m_whenClickSprite;
	private GL10SelectThingsBase m_ParentRoot;
	private Transform m_CurrentDec;
	/// <summary>
	/// Only the first touch resolves and shows the slot. Later touches reuse m_CurrentDec.
	/// </summary>
	private bool m_first = true;
	protected class RunState : BaseState<GL10SelectChild>
	{
		Collider2D slotCollider;
		public override bool touchDown (Vector3 t)
		{
			Target.OnHandleParent();
			Target.InitCurrent();
			slotCollider = Target.m_CurrentDec.collider2D;
			return base.touchDown (t);
		}

		public override bool touchMove (Vector3 t)
		{
			Target.setPosition2D( t );
			// Without a Collider2D on the slot the piece only follows the finger and never snaps.
			if(slotCollider && slotCollider.OverlapPoint(t))
			{
				Target.MainFSM.ChangeState(new GotoState());
			}
			return base.touchMove (t);
		}

		public override void touchOver (Vector3 t)
		{
			base.touchOver (t);
		}
	}

	// 判断并进入对象位置
	protected class GotoState : BaseState<GL10SelectChild>
	{
		Vector3 begin;
		Vector3 end;
		float time;

		public override void Enter (SCTouchObject target)
		{
			this.begin = this.Target.Self.position;
			this.end = this.Target.m_CurrentDec.position;
		}

		public override void Execute (SCTouchObject target)
		{
			this.time += Time.deltaTime * 3;
			// Covers the distance to the slot in about a third of a second.
			this.Target.Self.position = begin + ( end - begin) * Mathf.Clamp01(time);
			if(this.time > 1)
			{
				Target.m_CurrentDec.GetComponent<SpriteRenderer>().sprite = Target.GetComponent<SpriteRenderer>().sprite;
				Target.OnHandleOK();
				this.Target.MainFSM.ChangeState(null);
				GameObject.Destroy( this.Target.gameObject );
			}
		}
	}

	void InitCurrent()
	{
		if(!m_first)
			return;
		m_first = false;
		m_CurrentDec = getMainBody(m_ParentRoot.m_WhichOne);
		m_CurrentDec.GetComponent<SpriteRenderer>().sprite = m_whenClickSprite;
		m_CurrentDec.gameObject.SetActive(true);
		IWSound.zhuangban_daoju_xuanqu();
	}

	Transform getMainBody( GL10SelectThingsBase.WhichOne one )
	{
		GameObject[] all = GL10Manager.Single.getMainButterfly();
		for (int i = 0, len = all.Length; i < len; i++) 
		{
			if( all[i].activeSelf )
			{
				// Path is built from the lowercased enum name, e.g. WhichOne.Chujiao looks up
				// "Decoration/chujiao". Returns null if no butterfly is active.
				return all[i].transform.Find("Decoration/" + one.ToString().ToLower());
			}
		}
		return null;
	}

	void OnHandleParent()
	{
		if( null != this.m_ParentRoot )
		{
			m_ParentRoot.OnExitState(Self);
		}
	}

	void OnHandleOK()
	{
		if (!m_ParentRoot) 
		{
			return;
		}
		// Fixes the play order Chujiao, Maozi, Yanjing, Zuiba, which differs from the enum's
		// numeric order. The last placement starts the camera.
		switch (m_ParentRoot.m_WhichOne) 
		{
			case GL10SelectThingsBase.WhichOne.Chujiao:
			Broadcast(ID.ID_Begin_SelectThings, GL10SelectThingsBase.WhichOne.Maozi);
				break;
			case GL10SelectThingsBase.WhichOne.Maozi:
			Broadcast(ID.ID_Begin_SelectThings, GL10SelectThingsBase.WhichOne.Yanjing);
				break;
			case GL10SelectThingsBase.WhichOne.Yanjing:
			Broadcast(ID.ID_Begin_SelectThings, GL10SelectThingsBase.WhichOne.Zuiba);
				break;
			case GL10SelectThingsBase.WhichOne.Zuiba:
			Broadcast(ID.ID_Game_Camera);
				break;
		}
	}

	protected override void Awake ()
	{
		base.Awake ();
	}

	protected override void Start ()
	{
		base.Start ();
	}

	public void Init(Sprite sp , GL10SelectThingsBase thing )
	{
		m_whenClickSprite = sp;
		m_ParentRoot = thing;

		this.MainFSM.ChangeState(new RunState());

	}

}
