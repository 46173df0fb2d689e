/*
 * Butterfly that idles until tapped, then plays its fly animation and bobs up and down along an
 * inspector curve for 1.5 seconds before returning to idle. On entry the fly state saves the
 * current parent and transform, and on exit it restores both. Each bob is therefore measured from,
 * and ends at, the pose the butterfly had when tapped.
 */
using UnityEngine;

public class SL02_Butter : BF_Base
{
    // 设计模型
    public Animator     m_SelfAnimator  = null;

    [Header("浮动曲线")]
    public AnimationCurve m_FudongCurver = null;

    SPAnimStateMgr runAnim = null;
   
    // 父物体
    Transform   m_Parent        = null;
    SCTransform m_OldTransform  = null;

    /// <summary>
    /// Idle state; a touch while idle switches to FlyState.
    /// </summary>
    protected class RunState : BaseState<SL02_Butter>
    {
        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["idle"].Play();
        }

        public override bool touchDown(Vector3 t)
        {
            Target.HandleClick();
            return base.touchDown(t);
        }
    }

    protected class FlyState : BaseState<SL02_Butter>
    {
        /// <summary>
        /// Seconds since this FlyState was entered; each tap creates a new state object, so the
        /// count restarts at 0.
        /// </summary>
        float time = 0;

        public override void Enter(SCTouchObject target)
        {
            Target.LeaveParent();
            Target.runAnim["fly"].Play();
			if(Target.name == "SL01_Butterfly"){
				IWSound.two_hudieA_feiwu();
			}else{
				IWSound.two_hudieB_feiwu();
			}
        }

        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime;
            // Sets an absolute position each frame from the saved start instead of adding offsets,
            // so no drift builds up over the flight.
            Target.Self.position = Target.m_OldTransform.Position + Vector3.up * Target.m_FudongCurver.Evaluate(time);

            if (time > 1.5f)
            {
                Target.MainFSM.ChangeState(new RunState());
            }
        }

        /// <summary>
        /// Runs when the 1.5 s timer hands over to RunState, putting back the saved parent and
        /// transform.
        /// </summary>
        public override void Exit(SCTouchObject target)
        {
            Target.StopParent();
        }

    }

	protected override void Start ()
	{
		base.Start ();

        if (null == m_SelfAnimator)
        {
            m_SelfAnimator = GetComponent<Animator>();
        }

        runAnim = new SPAnimStateMgr(m_SelfAnimator);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_FLY }, 0);

        // Start goes straight to RunState, so the idle clip plays from the first frame.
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
