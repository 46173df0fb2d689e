/*
 * Defines GL09_box's hint state. GL09_BoxPopState plays the hint sound on entry, scales the box in
 * mSelf along mPopCurver for one second and then returns to a fresh idle state. mSelf must be set
 * before the state is entered.
 */
using UnityEngine;

public class GL09_BoxState : SCBaseState<GL09_box>
{
    public GL09_BoxState()
    {
    }
}
public class GL09_BoxPopState : GL09_BoxState
{
    float time;
    public Transform mSelf;
    public GL09_BoxPopState()
        : base()
    {

    }
    public override void Enter(SCTouchObject target)
    {
        base.Enter(target);
        //播放提示句子
        IWSound.luoji_tishi();
    }
    public override void Execute(SCTouchObject target)
    {
        time += Time.deltaTime;
        float scale = Target.mPopCurver.Evaluate(Mathf.Clamp01(time));
        mSelf.localScale = new Vector3(scale, scale, 1f);
        if (time > 1f)
        {
            mSelf.localScale = Vector3.one;
            Target.ToIdleState();
        }
    }
    public override void Exit(SCTouchObject target)
    {
        // Also resets the scale when the pop is cut short by another state change.
        mSelf.localScale = Vector3.one;
    }
}
