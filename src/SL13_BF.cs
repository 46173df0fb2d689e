/*
 * Butterfly that alternates between waiting and running. ClickState waits a random 5 to 9 seconds
 * and then starts a plain run; a tap instead starts a run that also rises along the fly curve. An
 * event at 4 on the run clip goes back to ClickState. Leaving a run plays idle and, for the curved
 * run, puts the butterfly back at its start position.
 */
using UnityEngine;

public class SL13_BF : BF_Base
{
    [Header("实际模型的动画")]
    public Animator mSelfAnimator;

    [Header("飞起来的曲线")]
    public AnimationCurve m_FlyCurve;

    SPAnimStateMgr runAnim = null;

    private class ClickState : BaseState<SL13_BF>
    {
        float time = 0;
        /// <summary>
        /// Both bounds are integers, so Unity's integer overload is used and max is a whole number
        /// from 5 to 9, fixed for each ClickState object.
        /// </summary>
        float max = Random.Range(5, 10);

        public override bool touchDown(Vector3 t)
        {
            IWSound.thirteen_hudie_dianji();
            RunState runState = new RunState();
            runState.m_isCurve = true;
            Target.MainFSM.ChangeState(runState);

            return base.touchDown(t);
        }

        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime;

            if (time > max)
            {
                time = 0;
                Target.MainFSM.ChangeState(new RunState());
            }
        }
    }

    private class RunState : BaseState<SL13_BF>
    {
        /// <summary>
        /// Set by the tap path before ChangeState, so Enter already sees it and saves the start
        /// position.
        /// </summary>
        public bool m_isCurve = false;

        float time = 0;
        Vector3 startPosition = Vector3.zero;

        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["run"].Play();
            if(m_isCurve)
            {
                startPosition = Target.transform.position;
            }
        }

        public override void Exit(SCTouchObject target)
        {
            Target.runAnim["idle"].Play();

            if(m_isCurve)
            {
                // Removes the height built up during the curved run, so each such run ends where
                // it began.
                Target.transform.position = startPosition;
            }
        }

        public override void Execute(SCTouchObject target)
        {
            if(m_isCurve)
            {
                // Curve time runs three times faster than real time.
                time += Time.deltaTime * 3;

                Vector3 v = Target.transform.position;

                // Adds to the current height each frame instead of setting it from the start, so
                // the rise builds up; a curve value of 1 lifts the butterfly 0.2 units in that
                // frame.
                v.y += 0.2f * Target.m_FlyCurve.Evaluate(time);

                Target.transform.position = v;
            }
        }
    }

    protected override void Awake()
    {
        base.Awake();

        if (!mSelfAnimator)
        {
            // Falls back to the first child's Animator; this needs at least one child, or GetChild
            // throws.
            mSelfAnimator = transform.GetChild(0).GetComponent<Animator>();
        }

        runAnim = new SPAnimStateMgr(mSelfAnimator);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_RUN }, 0);
        runAnim[A_RUN].addStateEvent(4, delegate() {

            MainFSM.ChangeState(new ClickState());
        });

        MainFSM.ChangeState(new ClickState());
    }
}
