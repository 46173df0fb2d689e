/*
 * Butterfly that rests on a "none" clip until tapped, then plays fly and bobs along an inspector
 * curve for 1.5 seconds before resting again. FlyState saves the parent and transform on entry and
 * restores them on exit, so each bob starts from and ends at the pose it had when tapped.
 */
using UnityEngine;

public class SL04_BF : BF_Base
{
    /// <summary>
    /// Name of the resting clip; it must exist on the Animator, because both Start and RunState
    /// play it.
    /// </summary>
    const string A_NONE     = "none";

	// 设计模型
	public Animator     m_SelfAnimator = null;

	[Header("浮动曲线")]
	public AnimationCurve m_FudongCurver = null;

	SPAnimStateMgr      runAnim = null;

	// 父物体
	Transform m_Parent = null;
	SCTransform m_OldTransform = null;

	protected class RunState : BaseState<SL04_BF>
	{
		public override void Enter(SCTouchObject target)
		{
			Target.runAnim[A_NONE].Play();
		}

		public override bool touchDown(Vector3 t)
		{
			Target.HandleClick();
			return base.touchDown(t);
		}
	}

	protected class FlyState : BaseState<SL04_BF>
	{
		/// <summary>
		/// Seconds into this flight; each tap creates a new FlyState, so it always starts at 0.
		/// </summary>
		float time = 0;

		public override void Enter(SCTouchObject target)
		{
			Target.LeaveParent();
			Target.runAnim["fly"].Play();
			// The sound depends on the GameObject's name: only an object named SL01_Butterfly gets
			// the first sound, and every other name gets the second.
			if(Target.name == "SL01_Butterfly"){
				IWSound.two_hudieA_feiwu();
			}else{
				IWSound.two_hudieB_feiwu();
			}
		}

		public override void Execute(SCTouchObject target)
		{
			time += Time.deltaTime;
			// Absolute position from the saved start each frame, so the curve value is the height
			// offset at that moment.
			Target.Self.position = Target.m_OldTransform.Position + Vector3.up * Target.m_FudongCurver.Evaluate(time);

			if (time > 1.5f)
			{
				Target.MainFSM.ChangeState(new RunState());
			}
		}

		public override void Exit(SCTouchObject target)
		{
			Target.StopParent();
		}

	}

	protected override void Start()
	{
		base.Start();

		if (null == m_SelfAnimator)
		{
			m_SelfAnimator = GetComponent<Animator>();
		}

		runAnim = new SPAnimStateMgr(m_SelfAnimator);
		runAnim.RunStateAnimAdd(new string[] { A_NONE, A_FLY }, 0);
		runAnim[A_NONE].Play();
		MainFSM.ChangeState(new RunState());
	}



	private void LeaveParent()
	{
		m_Parent = Self.parent;

		m_OldTransform = new SCTransform(Self);
	}

	private void StopParent()
	{
		Self.parent = m_Parent;

		m_OldTransform.ValueTo(Self);
	}

	private void HandleClick()
	{
		MainFSM.ChangeState(new FlyState());
	}
}
