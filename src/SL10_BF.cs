/*
 * Butterfly that reacts to a tap only while idle. It plays its run clip with a sound, detaches
 * from its parent when the run clip starts, and reattaches when the run1 clip reaches m_RunTime.
 */
using UnityEngine;

public class SL10_BF : BF_StoryBase
{
    // 父物体
    private Transform m_Parent = null;
    public Animator mSelfAnimator;
    private SPAnimStateMgr runAnim = null;
    public float m_RunTime = 1f;

    protected override void Start()
    {
        base.Start();

        runAnim = new SPAnimStateMgr(mSelfAnimator);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_RUN,A_RUN1 }, 0);
        runAnim[A_RUN].addStateEvent(0, OnEnterRun);
        runAnim[A_RUN1].addStateEvent(m_RunTime, OnExitRun);

        // The parent is captured once at Start, so OnExitRun always restores this original parent.
        m_Parent = transform.parent;
    }

    public override bool OnTouchDown(Vector3 T)
    {
        // Taps only count while idle is running, so repeated taps during a run neither restart it
        // nor replay the sound.
        if (runAnim[A_IDLE].IsRunning())
        {
            runAnim[A_RUN].Play();
            IWSound.ten_hudie_dianji();
        }

        return base.OnTouchDown(T);
    }

    protected virtual void OnEnterRun()
    {
        this.transform.parent = null;
    }

    protected virtual void OnExitRun()
    {
        this.transform.parent = m_Parent;
    }
}
