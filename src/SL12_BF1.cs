/*
 * Butterfly caught in a web. A tap starts a struggle that plays fly on the butterfly and walk on
 * the web, with a sound. An event on the fly clip returns to RunState, and leaving the struggle
 * sets both animators back to idle. SetStateNoanimtion swaps in a plain BaseState, which carries
 * none of this class's tap reaction.
 */
using UnityEngine;

public class SL12_BF1 : BF_Base
{

    // 正式的飞行动画
    [Header("实际动画模型")]
    public Animator mSelfAnimator;

    // 蜘蛛网效果
    [Header("蛛网动画，跟蝴蝶有联系")]
    public Animator m_ZhuwangAnimator;

    SPAnimStateMgr runAnim = null;
    SPAnimStateMgr zhuAnim = null;

    private class RunState : BaseState<SL12_BF1>
    {
        public override bool touchDown(Vector3 t)
        {
            Target.MainFSM.ChangeState(new StruggleState());
            
            return base.touchDown(t);
        }
    }

    private class StruggleState : BaseState<SL12_BF1>
    {
        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["fly"].Play();
            Target.zhuAnim["walk"].Play();
            
            IWSound.twelve_hudie_zhenzha();
        }

        public override void Exit(SCTouchObject target)
        {
            Target.runAnim["idle"].Play();
            Target.zhuAnim["idle"].Play();
        }
    }

    protected override void Awake()
    {
        base.Awake();

        runAnim = new SPAnimStateMgr(mSelfAnimator);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_FLY }, 0);
        // Going back to RunState runs StruggleState.Exit, which is what puts both the butterfly
        // and the web back to idle.
        runAnim[A_FLY].addStateEvent(2.95f, delegate() {
            MainFSM.ChangeState(new RunState());
        });

        zhuAnim = new SPAnimStateMgr(m_ZhuwangAnimator);
        zhuAnim.RunStateAnimAdd(new string[] { A_IDLE, A_WALK }, 0);

        MainFSM.ChangeState(new RunState());
    }

    public void SetStateNoanimtion()
    {
        // A bare BaseState has none of this class's touch handling, so after this call taps no
        // longer start a struggle.
        MainFSM.ChangeState(new BaseState());
    }

}
