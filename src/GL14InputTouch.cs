/*
 * Turns touches into a game-wide event: once game-begin arrives it enters TouchState, whose
 * touchDown broadcasts the touch position as ID_Game_Input_TouchDown and plays a tap sound before
 * running the base handling.
 */
using UnityEngine;

public class GL14InputTouch : GL14Base
{

	protected override void Start ()
	{
		base.Start();
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		AddListener (EventID.ID_Game_Begin, OnEventGameBegin);
	}
	protected override void OnDisable ()
	{
		base.OnDisable ();
		RemoveListener (EventID.ID_Game_Begin, OnEventGameBegin);
	}

	protected override void OnEventGameBegin (IWGameEvent T)
	{
		MainFSM.ChangeState (new TouchState ());
	}

	protected class TouchState : BaseState<GL14InputTouch>
	{
		public override bool touchDown (Vector3 t)
		{
			Target.Broadcast (EventID.ID_Game_Input_TouchDown, t);
			IWSound.bird_dianji();
			return base.touchDown (t);
		}

	}
}
