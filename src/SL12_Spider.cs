/*
 * Spider that waits for a tap, then plays its eat clip and an attack sound. An event at 0.97 on
 * that clip goes back to RunState.
 */
using UnityEngine;

public class SL12_Spider : BF_Base
{

    [Header("实际动画模型")]
    public Animator mSelfAnimator;

    SPAnimStateMgr runAnim = null;

    private class RunState : BaseState<SL12_Spider>
    {
        public override bool touchDown(Vector3 t)
        {
            Target.MainFSM.ChangeState(new StruggleState());
            
            return base.touchDown(t);
        }
    }

    private class StruggleState : BaseState<SL12_Spider>
    {
        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["eat"].Play();

            IWSound.twelve_zhizhu_gongji();
        }

        public override void Exit(SCTouchObject target)
        {
            Target.runAnim["idle"].Play();
        }
    }

    protected override void Awake()
    {
        base.Awake();

        runAnim = new SPAnimStateMgr(mSelfAnimator);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_EAT }, 0);
        // Idle comes back through StruggleState.Exit; RunState plays nothing, so before the first
        // tap the animator's starting clip is what shows.
        runAnim[A_EAT].addStateEvent(0.97f, delegate() {
            MainFSM.ChangeState(new RunState());
        });

        MainFSM.ChangeState(new RunState());
    }
}
