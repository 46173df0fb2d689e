/*
 * Story object that plays its run animation when touched while idle. Subclasses override
 * OnEnterRun and OnExitRun, which the run state fires at event times 0 and m_RunTime.
 */
using UnityEngine;


public class BF_ClickBase : BF_StoryBase
{
    public Animator mSelfAnimator;
    SPAnimStateMgr runAnim;
    public float m_RunTime = 1f;

    protected override void Start()
    {
        base.Start();

        runAnim = new SPAnimStateMgr(mSelfAnimator);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_RUN }, 0);
        runAnim[A_RUN].addStateEvent(0, OnEnterRun);
        runAnim[A_RUN].addStateEvent(m_RunTime, OnExitRun);
    }

    public override bool OnTouchDown(Vector3 T)
    {
        // Only a touch while idle starts the run, and the base touch handling runs in every case.
        if (runAnim[A_IDLE].IsRunning()) 
            runAnim[A_RUN].Play();
        return base.OnTouchDown(T);
    }

    protected virtual void OnEnterRun() { }

    protected virtual void OnExitRun() { }

}
