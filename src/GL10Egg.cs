using UnityEngine;

public class GL10Egg : GL10Base
{  
    //默认只接受动画点
    int stopIndex = 0;
    float recorderStopTime;
    /// <summary>
    /// Stop points as normalized animation time. Each tap plays on to the next one, so stopIndex + 1
    /// must stay within the array.
    /// </summary>
    float[] stopTimes = new float[] { 0, 0.27f, 0.48f, 1f ,1.1f};
    [Header("设置动画状态机")]
    public Animator mSelfAnimator;
    //设置动画停止点
    private void SetPointOnAnimator()
    {
        recorderStopTime = stopTimes[stopIndex + 1];
        // The crack sound plays only for stops past half the animation.
        if (recorderStopTime > 0.5f)
        {
            IWSound.zhuangban_dan_liekai();
        }
    }
    private void DisposeSelf()
    {
        Destroy(this.gameObject);
    }
    protected override void Awake()
    {
        base.Awake();
        // The animator starts frozen and only runs after a tap.
        mSelfAnimator.speed = 0;
        EventListener.Add(ID.ID_ShowEgg, OnEventShowEgg);
    }
    protected override void OnEventShowEgg(IWGameEvent T)
    {
        //状态转型
        MainFSM.ChangeState(new RunState());
    }
    protected class RunState : BaseState<GL10Egg>
    {
        public override bool touchDown(Vector3 t)
        {
            Target.MainFSM.ChangeState(new AutoState());
            IWSound.zhuangban_dan_dianji();
            return base.touchDown(t);
        } 
    }
    protected class AutoState : BaseState<GL10Egg>
    {
        public override void Enter(SCTouchObject target)
        {
            // The stop point is read before stopIndex increments, so the first tap plays to 0.27.
            Target.SetPointOnAnimator();
            Target.stopIndex++;
            Target.mSelfAnimator.speed = 1;
        }
        public override void Execute(SCTouchObject target)
        {
            float normalizedTime = Target.mSelfAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime;
            if (normalizedTime > Target.recorderStopTime)
            {
                // Reaching the end of the clip starts the drawing game and destroys the egg.
                if (normalizedTime >= 1)
                {
                    Target.Broadcast(ID.ID_Begin);
                    //销毁自己
                    Target.DisposeSelf();
                }
                else
                {
                    // Freezes at the stop and waits for the next tap.
                    Target.mSelfAnimator.speed = 0;
                    Target.MainFSM.ChangeState(new RunState());
                }
            }
        }
    }
}
