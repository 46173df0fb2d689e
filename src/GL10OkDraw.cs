/*
 * Confirm button for the drawing step. On ID_Begin it is placed near the right edge of the view
 * and grows in via ScaleState. When tapped, it swaps to the pressed sprite, broadcasts
 * ID_Finish_Draw and plays ScaleState backward. The backward run ends by broadcasting
 * ID_Begin_SelectThings for Chujiao, which starts the decoration sequence.
 */
using UnityEngine;
using Holoville.HOTween;

public class GL10OkDraw : GL10Base {
	#region interface

	[Header("按钮的显示")]
	public SpriteRenderer m_Render;
	[Header("按钮显示的精灵： 0 正常 1 按下后")]
	public Sprite[] m_Sprites;
	[Header("出现曲线")]
	public AnimationCurve m_ShowCurver;

	#endregion
	protected class ScaleState : BaseState<GL10OkDraw>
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
		}

		/// <summary>
		/// dir &gt; 0 plays the curve forward and then waits in RunState. dir &lt; 0 samples it at
		/// 1 - time, so the button shrinks back and rises to y = bh.
		/// </summary>
		public override void Execute (SCTouchObject target)
		{
			if(dir > 0)
				Exec01();
			else
				Exec02();
		}

		void Exec01()
		{
			this.time += Time.deltaTime * 3;
			float f = this.Target.m_ShowCurver.Evaluate( Mathf.Clamp01(this.time) );
			Vector3 p = this.p;
			p.y = bh + (eh - bh) * f;
			this.Target.Self.position = p;
			this.Target.Self.localScale = Vector3.one * f;
			if(this.time > 1)
			{
				Target.MainFSM.ChangeState(new RunState());
			}

		}

		void Exec02()
		{
			this.time += Time.deltaTime * 3;
			float f = this.Target.m_ShowCurver.Evaluate( Mathf.Clamp01(1 - this.time) );
			Vector3 p = this.p;
			p.y = bh + (eh - bh) * f;
			this.Target.Self.position = p;
			this.Target.Self.localScale = Vector3.one * f;
			if(this.time > 1)
			{
				Target.MainFSM.ChangeState(null);
				// Chujiao is the first kind in the order GL10SelectChild.OnHandleOK continues
				// through.
				Target.Broadcast(ID.ID_Begin_SelectThings, GL10SelectThingsBase.WhichOne.Chujiao);
			}
		}
	}

	#region RunState

	protected class RunState : BaseState<GL10OkDraw>
	{

		public override bool touchDown (Vector3 t)
		{
			Target.OnAfterClick();
			Target.Broadcast( ID.ID_Finish_Draw );
			IWSound.zhuangban_gou_dianji();
			return base.touchDown (t);
		}

	}

	private void OnAfterClick()
	{
		// m_Sprites needs at least two entries; index 1 is the pressed look.
		this.m_Render.sprite = m_Sprites[1];
		ScaleState reverseState = new ScaleState();
		reverseState.dir = -1;
		MainFSM.ChangeState(reverseState);
	}

	#endregion

	protected override void Awake ()
	{
		base.Awake ();
		EventListener.Add(ID.ID_Begin, new CallbackEvent( this.OnEventGameBegin) );
	}

	protected override void OnEventGameBegin (IWGameEvent T)
	{
		// orthographicSize * aspect is the half-width of the view. For example, size 5 and aspect
		// 1.5 place the button at x = 6.6.
		float rightX = Camera.main.orthographicSize * Camera.main.aspect - 0.9f;
		Vector3 p = Self.position;
		p.x = rightX;
		// 2.1 equals ScaleState's starting height bh, so the grow animation begins from here.
		p.y = 2.1f;
		Self.position = p;
		MainFSM.ChangeState(new ScaleState());
	}

}
