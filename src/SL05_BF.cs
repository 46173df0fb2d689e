/*
 * Butterfly that lays an egg on tap. A tap while idle plays the run clip. Timed events on that
 * clip spawn an egg at the tail, detach it so it stays where it is, and return to idle at the end.
 * Entering run also destroys a leftover spawned egg found by name, so each new tap clears the old
 * egg before laying again.
 */
using UnityEngine;

public class SL05_BF : BF_StoryBase
{

    // 产卵的地方
    [Header("产蛋的位置")]
    public Transform m_Tail = null;

    [Header("蛋")]
    public GameObject mEgg = null;

    SPAnimStateMgr runAnim = null;

    protected class IdleState : BaseState<SL05_BF>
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

    protected class RunState : BaseState<SL05_BF>
    {
        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["run"].Play();

            // Instantiate names each copy after its prefab plus "(Clone)", so this lookup finds an
            // earlier egg only if the prefab is named egg; Find returns a single match.
            GameObject e = GameObject.Find("egg(Clone)");

            if (e)
            {
                GameObject.Destroy(e);
            }
        }
    }

    protected override void Start()
    {
        base.Start();

        runAnim = new SPAnimStateMgr(gameObject);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_RUN }, 0);
        // Order matters for the egg. At 0.33 it is spawned as a child of the tail, so it follows
        // the tail. At 0.51 it is detached, so it stays in world space where it was.
        runAnim[A_RUN].addStateEvent(1, ExitRun);
        runAnim[A_RUN].addStateEvent(0.33f, Layeggs);
        runAnim[A_RUN].addStateEvent(0.51f, LayeggLate);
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

    private void Layeggs()
    {
        GameObject egg = (GameObject)GameObject.Instantiate(mEgg);
        egg.transform.parent = m_Tail.transform;
        egg.transform.localPosition = new Vector3(-0.1f, 0, 0.1f);
        // Each egg destroys itself after 2 seconds, even if the next run has not found and removed
        // it first.
        GameObject.Destroy(egg, 2);

        IWSound.five_hudie_chanluan();
    }

    private void LayeggLate()
    {
        // Detaches every child of the tail, not only the egg, so anything else parented there is
        // released too.
        m_Tail.transform.DetachChildren();
    }
}
