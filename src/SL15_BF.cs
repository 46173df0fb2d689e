/*
 * Butterfly added at runtime by SL15_ManagerBF. A tap plays fly and a sound, then the butterfly
 * bobs for one second along the manager's shared curve and snaps back to its start. ClickState and
 * RunState alternate, with idle played when the run ends.
 */
using UnityEngine;

public class SL15_BF : BF_Base
{
    private Animator m_SelfAnimator = null;
    SPAnimStateMgr runAnim = null;

    private class ClickState : SCTouchObject.BaseState<SL15_BF>
    {
        public override bool touchDown(Vector3 t)
        {
            Target.MainFSM.ChangeState(new RunState());

            return base.touchDown(t);
        }
    }

    private class RunState : SCTouchObject.BaseState<SL15_BF>
    {
        float time = 0;
        Vector3 startPosition = Vector3.zero;

        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["fly"].Play();

            startPosition = Target.Self.position;

            // Sound is chosen by GameObject name: an object with exactly the tested name gets the
            // first sound, and every other name gets the last.
            if (Target.name == "fifteen_zhongjianghudie_dianji")
            {
                IWSound.fifteen_liangbianhudie_dianji();
            }
            else if (Target.name == "fifteen_zhongjianghudie_dianji")
            {
                IWSound.fifteen_liangbianhudie_dianji();
            }
            else
            {
                IWSound.fifteen_zhongjianghudie_dianji();
            }
        }

        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime;

            // Curve time is clamped to 0 to 1. Single is set in the manager's base Awake before it
            // adds these components, so it is available here.
            Target.Self.position = startPosition + Vector3.up * SL15_ManagerBF.Single.m_Curver.Evaluate(Mathf.Clamp01(time));

            if (time > 1)
            {
                // Snaps back to the exact start, so a last frame past 1 second leaves no offset.
                Target.Self.position = startPosition;
                Target.MainFSM.ChangeState(new ClickState());
            }
        }

        public override void Exit(SCTouchObject target)
        {
            Target.runAnim["idle"].Play();
        }
    }

    protected override void Awake()
    {
        base.Awake();

        // Expects an Animator on the same GameObject as this component, which the manager adds to
        // each of its children.
        m_SelfAnimator = GetComponent<Animator>();
        runAnim = new SPAnimStateMgr(m_SelfAnimator);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_FLY }, 0);

        MainFSM.ChangeState(new ClickState());
    }
}
