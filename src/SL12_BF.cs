/*
 * Butterfly that sits idle until tapped, then flies a 15-second route taken from the scene's
 * "flyPath" iTween path before returning to idle. Two animation groups run side by side, idle/fly
 * and empty/wave, and each state switches both. While flying, its horizontal scale flips so it
 * faces the direction of travel.
 */
using UnityEngine;

public class SL12_BF : BF_Base
{
    const string A_EMPTY = "empty";
    const string A_WAVE = "wave";

    // 正式的飞行动画
    [Header("实际动画模型")]
    public Animator mSelfAnimator;
    SPAnimStateMgr runAnim = null;

    private class RunState : BaseState<SL12_BF>
    {
        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["idle"].Play();
            Target.runAnim[A_EMPTY].Play();
        }

        public override bool touchDown(Vector3 t)
        {
            Target.MainFSM.ChangeState(new StruggleState());
            
            return base.touchDown(t);
        }
    }

    private class StruggleState : BaseState<SL12_BF>
    {
        Vector3[] path = null;

        float time = 0;

        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["fly"].Play();
            Target.runAnim[A_WAVE].Play();

            // The named path is looked up each time a flight starts, so the scene must contain an
            // iTweenPath named flyPath.
            path = iTweenPath.GetPath("flyPath");

            time = 0;
            
            IWSound.twelve_hudie_feiwu();
        }

        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime;
            // Progress over 15 seconds: after 6 s, percent is 0.4. It is clamped for the lookup,
            // so a frame past the end still samples the last point.
            float percent = time / 15.0f;
            Vector3 p = iTween.PointOnPath(path, Mathf.Clamp01(percent));

            // Compares the next path point with the current position before moving: x scale is 1
            // when heading right, and -1 when heading left or not moving sideways.
            if (p.x > Target.Self.position.x)
            {
                Target.Self.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                Target.Self.localScale = new Vector3(-1f, 1f, 1f);
            }

            Target.setPosition2D(p);

            // Checked after placing, so the last frame lands on the path end before the return to
            // idle.
            if (percent > 1.0f)
            {
                Target.MainFSM.ChangeState(new RunState());
            }
        }
    }

    /// <summary>
    /// Setup runs in Awake, so the state machine already has a state before any Start runs.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        runAnim = new SPAnimStateMgr(mSelfAnimator);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_FLY }, 0);
        runAnim.RunStateAnimAdd(new string[] { A_EMPTY, A_WAVE }, 1);

        MainFSM.ChangeState(new RunState());
    }
}
