/*
 * Caterpillar that idles until tapped, then plays its run clip and tap sound. An event at time 1
 * on the run clip returns it to idle. RunState adds no touch reaction of its own.
 */
using UnityEngine;

public class SL06_CP : BF_StoryBase
{
    public Animator mSelfAnimator;
    SPAnimStateMgr runAnim = null;

    protected class IdleState : BaseState<SL06_CP>
    {
        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["idle"].Play();
        }


        public override bool touchDown(Vector3 t)
        {
            Target.MainFSM.ChangeState(new RunState());

            return base.touchDown(t);
        }
    }

    protected class RunState : BaseState<SL06_CP>
    {
        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["run"].Play();

            IWSound.six_chongzi_dianji();
        }
    }

    protected override void Start()
    {
        base.Start();

        runAnim = new SPAnimStateMgr(mSelfAnimator);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_RUN }, 0);
        // Without this event the state machine would stay in RunState, and taps would no longer
        // restart the run.
        runAnim[A_RUN].addStateEvent(1, ExitRun);
        OnIdleState();
    }

    private void OnIdleState()
    {
        MainFSM.ChangeState(new IdleState());
    }

    private void ExitRun()
    {
        OnIdleState();
    }
    
}
