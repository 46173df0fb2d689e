/*
 * Turns touches into game events once play begins. The begin-play event installs RunState, which
 * broadcasts each touch move as ID_Input_Position and each release as ID_Release_Position. The
 * become-bigger event clears the state, so touches are no longer forwarded. OnEnable adds the
 * listeners and OnDisable removes the same three.
 */
using UnityEngine;
/// <summary>
/// G l07 player control.
/// </summary>
public class GL07PlayerControl : GL07Base
{
	protected override void OnEnable()
	{
		base.OnEnable ();
		AddListener(ID.ID_Input_Position,  OnEventInputPosition);
		AddListener(ID.ID_Begin_Play, OnEventGamePlay);
		AddListener(ID.ID_Become_Biger,OnEventBecomeBiger);
	}
	protected override void OnDisable()
	{
		base.OnDisable ();
		RemoveListener(ID.ID_Input_Position, OnEventInputPosition);
		RemoveListener(ID.ID_Begin_Play, OnEventGamePlay);
		RemoveListener(ID.ID_Become_Biger, OnEventBecomeBiger);
	}
	protected override void OnEventInputPosition (IWGameEvent T)
	{
	}
	protected override void OnEventBecomeBiger (IWGameEvent e)
	{
		MainFSM.ChangeState(null);
	}
	protected override void OnEventGamePlay (IWGameEvent T)
	{
		MainFSM.ChangeState(new RunState());
	}
	protected override void Start()
	{
		base.Start ();
	}
	protected class RunState :SCTouchObject.BaseState<GL07PlayerControl>
	{
		public override bool touchMove (Vector3 t)
		{
			Target.Broadcast(ID.ID_Input_Position,new object[]{t});
			return base.touchMove (t);
		}
		public override void touchOver (Vector3 t)
		{
			Target.Broadcast(ID.ID_Release_Position,new object[]{t});
			base.touchOver (t);
		}
	}
}
