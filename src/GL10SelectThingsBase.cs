/*
 * Tray of decoration pieces for one WhichOne kind. Awake attaches a GL10SelectChild to every child
 * with its shadow sprite. The ID_Begin_SelectThings event with a matching kind slides the tray up
 * via BeginState. A piece's first touch calls OnExitState, which slides the tray away via
 * ExitState and ends in OverState.
 */
using UnityEngine;

public class GL10SelectThingsBase : GL10Base {
	/// <summary>
	/// The numeric values do not set the play order; GL10SelectChild.OnHandleOK does.
	/// </summary>
	public enum WhichOne
	{
		Chujiao = 0, // 触角
		Yanjing = 1, // 眼睛
		Maozi = 2, // 帽子
		Zuiba = 3, // 嘴巴
	}
	[Header("每个选择对应的黑影子")]
	public Sprite[] m_Shadows;

	[Header("出来时的浮动曲线")]
	public AnimationCurve m_backCurve;

	[Header("类型")]
	public WhichOne m_WhichOne;

	public void OnExitState(Transform child)
	{
		// Detaching keeps the touched piece where it is while the tray moves away. Its own
		// children are hidden.
		child.parent = null;
		foreach(Transform c in child)
		{
			c.gameObject.SetActive(false);
		}
		// OverState marks a tray that has already left, so touches on its other pieces don't
		// replay the exit.
		if ((MainFSM.CurrentState() as GL10SelectThingsBase.OverState) == null) 
		{
			MainFSM.ChangeState(new ExitState());
		}
	}

	protected class BeginState : BaseState<GL10SelectThingsBase>
	{
		Vector3 origin;
		float time;
		float offsetY;
		public override void Enter (SCTouchObject target)
		{
			this.origin = this.Target.Self.position;

			// Rests 0.7 above the bottom of the view when the curve reaches 1.
			offsetY = -IWCamera.Instance.HalfHeight + 0.7f - this.origin.y;
			time = 0;
		}

		public override void Execute (SCTouchObject target)
		{
			this.time += Time.deltaTime * 2;
			this.Target.Self.position = this.origin + Vector3.up * offsetY * Target.m_backCurve.Evaluate( Mathf.Clamp01(time));
			if(time > 1)
			{
				Target.MainFSM.ChangeState(null);
			}
		}
	}

	protected class ExitState : BaseState<GL10SelectThingsBase>
	{
		Vector3 des;
		float time;
		float offsetY;
		public override void Enter (SCTouchObject target)
		{
			this.des = new Vector3(0, -4f, -5);

			offsetY = -IWCamera.Instance.HalfHeight + 0.7f - this.des.y;
			time = 0;
		}

		public override void Execute (SCTouchObject target)
		{
			this.time += Time.deltaTime * 4;
			// With the curve running from 1 down to 0, the tray starts at the BeginState resting
			// height and ends at (0, -4, -5) after about a quarter second.
			this.Target.Self.position = this.des + Vector3.up * offsetY * Target.m_backCurve.Evaluate( 1 - Mathf.Clamp01(time));
			if(time > 1)
			{
				Target.MainFSM.ChangeState(new OverState());
			}
		}
	}

	protected class OverState : BaseState<GL10SelectThingsBase>
	{

	}

	protected override void Awake ()
	{
		base.Awake ();
		foreach (Transform c in this.transform) 
		{

			// Takes the second-to-last character of the child's name as a 1-based shadow index,
			// e.g. "item(2)" gives m_Shadows[1]. A non-digit there makes int.Parse throw.
			string digit = c.name.Substring(c.name.Length - 2 , 1);
			GL10SelectChild child = c.gameObject.AddComponent<GL10SelectChild>();
			child.Init(m_Shadows[int.Parse(digit) - 1], this);
		}
		this.EventListener.Add(ID.ID_Begin_SelectThings, new CallbackEvent( OnEventSelectThings ));
	}

	protected override void OnEventSelectThings (IWGameEvent T)
	{
		if (T.GetParameter<WhichOne>(0) == this.m_WhichOne) 
		{
			MainFSM.ChangeState(new BeginState());
		}
	}
}
