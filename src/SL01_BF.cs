/*
 * Lifts the object along the m_flyHight curve when touched. A touch with no active state starts
 * UpFlyState, which plays walk and raises the object from where it stood for two seconds. It then
 * clears the state and plays idle on exit. Touches during the flight start nothing new.
 */
using UnityEngine;

public class SL01_BF : BF_StoryBase
{
	public AnimationCurve m_flyHight;
	private SPAnimStateMgr runAnim;

	protected override void Start ()
	{
		base.Start ();
		runAnim = new SPAnimStateMgr (gameObject);
		runAnim.RunStateAnimAdd (new string[]{A_IDLE, A_WALK, A_FLY,A_RUN}, 0);
	}
	public override bool OnTouchDown (Vector3 T)
	{
		if (MainFSM.CurrentState () == null) {
			MainFSM.ChangeState (new UpFlyState ());
		}
		return base.OnTouchDown (T);
	}

	protected class UpFlyState : BaseState<SL01_BF>
	{
		private float time = 0f;
		private Vector3 origin;
		public override void Enter (SCTouchObject target)
		{
			Target.runAnim["walk"].Play();
			origin = Target.Self.position;
			IWSound.one_hudie_feiwu();
		}

		public override void Execute (SCTouchObject target)
		{
			time += Time.deltaTime * 0.5f;
			// The curve is sampled over 0..1, and its value is the height in units above the
			// starting point.
			Target.Self.position = origin + Vector3.up * 1 * Target.m_flyHight.Evaluate(Mathf.Clamp01(time));
			if (time > 1) {
				Target.MainFSM.ChangeState (null);
			}
		}

		public override void Exit (SCTouchObject target)
		{
			Target.runAnim["idle"].Play();
		}
	}
}
