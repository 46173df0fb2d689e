/*
 * Turns screen touches into Input events, but only once Init has arrived; before that there is no
 * ClickState to handle taps.
 */
using UnityEngine;

public class GL13_OutInput : GL13_Base
{
	protected override void Awake()
	{
		base.Awake();
		
		EventListener.Add(GL13_ID.Init, delegate(IWGameEvent T) {
			MainFSM.ChangeState(new ClickState());
		});
	}

	/// <summary>
	/// 点击脱掉
	/// </summary>
	private class ClickState : SCTouchObject.BaseState<GL13_OutInput>
	{
		public override bool touchDown (Vector3 t)
		{
			if (Debug.isDebugBuild)
				Debug.Log("有点击信息 "+ t);
			// GL13_BFAll hit-tests this touch position against the butterflies.
			Target.Broadcast(GL13_ID.Input, t);

			// The base handler's result is still returned after the broadcast.
			return base.touchDown (t);
		}
	}
};
