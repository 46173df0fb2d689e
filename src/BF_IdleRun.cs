/*
 * Story object driven by a two-state machine over an idle and a run animation. Start builds
 * runAnim before entering IdleState, because that state's Enter plays idle through it, and hooks
 * ExitRun to the run state at event time 1. A touch in IdleState calls OnClickIdleToRun and
 * switches to RunState, which plays run. ExitRun then returns to IdleState. Subclasses override
 * the virtual hooks to change what each step plays.
 */
using UnityEngine;


public class BF_IdleRun : BF_StoryBase
{
    public Animator mSelfAnimator;
    protected SPAnimStateMgr runAnim;

    protected override void Start()
    {
        base.Start();

        runAnim = new SPAnimStateMgr(mSelfAnimator);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_RUN }, 0);
        runAnim[A_RUN].addStateEvent(1, ExitRun);

        OnIdleState();
    }

    protected virtual void OnIdleState()
    {
        MainFSM.ChangeState(new IdleState());
    }

    protected virtual void ExitRun() { OnIdleState(); }

    protected virtual void OnClickIdleToRun() { }

    protected virtual void OnAnimIdle() { runAnim[A_IDLE].Play(); }

    protected virtual void OnAnimRun() { runAnim[A_RUN].Play(); }

    protected class IdleState : BaseState<BF_IdleRun>
    {
        public override void Enter(SCTouchObject target)
        {
            Target.OnAnimIdle();
        }

        public override bool touchDown(Vector3 t)
        {
            Target.OnClickIdleToRun();
            Target.MainFSM.ChangeState(new RunState());
            return base.touchDown(t);
        }
    }

    protected class RunState : BaseState<BF_IdleRun>
    {
        public override void Enter(SCTouchObject target)
        {
            Target.OnAnimRun();
        }
    }
}
