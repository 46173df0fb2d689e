/*
 * Forwards touch positions as ID_Input_BeginPoint and ID_Input_DrawPoint broadcasts. It does so
 * only while RunState is active, which lasts from ID_Begin until ID_Finish_Draw.
 */
using UnityEngine;

public class GL10Input : GL10Base {
	protected class RunState : BaseState<GL10Input>
	{

		public override bool touchDown (Vector3 t)
		{
			this.Target.Broadcast( ID.ID_Input_BeginPoint , t);
			return base.touchDown (t);
		}

		public override bool touchMove (Vector3 t)
		{
			this.Target.Broadcast( ID.ID_Input_DrawPoint, t);
			return base.touchMove (t);
		}

	}

	protected override void Awake ()
	{
		base.Awake ();
		EventListener.Add(ID.ID_Begin, new CallbackEvent( this.OnEventGameBegin ) );
		EventListener.Add(ID.ID_Finish_Draw, new CallbackEvent( this.OnEventFinishDraw ));
	}

	protected override void OnEventGameBegin (IWGameEvent T)
	{
		MainFSM.ChangeState (new RunState ());
	}

	protected override void OnEventFinishDraw (IWGameEvent T)
	{
		MainFSM.ChangeState (null);
	}
}
