/*
 * Butterfly with several child tap areas. Tapping the child named p1 plays the walk clip and
 * tapping p3 plays the fly clip, each with its own sound. Either tap then starts a one-second
 * RunAnimState that blocks further taps and afterwards returns to idle. A tap on p2 is accepted
 * but does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class SL03_BF : BF_Base
{
    [Header("实际的蝴蝶动画")]
    public Animator m_SelfAnimator = null;

    [Header("点击的区域")]
    public Transform[] P = null;

    static Dictionary<string, int>  it = null;

    SPAnimStateMgr runAnim = null;

    /// <summary>
    /// Lock state. While it is current, TouchDown ignores taps; after more than 1 s it crossfades
    /// to idle and clears the state machine to null.
    /// </summary>
    protected class RunAnimState : BaseState<SL03_BF>
    {
        float time = 0;

        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime;
            if (time > 1)
            {
                Target.runAnim[A_IDLE].CrossFade(0.1f);
                Target.MainFSM.ChangeState(null);
            }
        }
    }

    protected override void Start()
    {
        base.Start();

        runAnim = new SPAnimStateMgr(m_SelfAnimator);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_WALK, A_FLY }, 0);
        
        // Each tap area in P forwards its touches to TouchDown; P must not be null.
        foreach(Transform t in P)
        {
            SPTouchChild.Create(t.gameObject, TouchDown);
        }
     
    }
    private bool TouchDown(SPTouchChild.Info T)
    {
        // Taps during the one-second lock are dropped but still reported as handled by returning
        // true.
        if (MainFSM.CurrentState() is RunAnimState)
        {
            return true;
        }

        // Tap areas are matched by child GameObject name, so renaming p1 or p3 in the scene
        // quietly removes their reaction; any other name falls through.
        switch ( T.Child.name)
        {
            case "p1":
                runAnim[A_WALK].Play();
                MainFSM.ChangeState(new RunAnimState());
                IWSound.three_hudie_chujiao();
                break;

            case "p2":
                break;

            case "p3":
                runAnim[A_FLY].Play();
                MainFSM.ChangeState(new RunAnimState());
                IWSound.three_hudie_chiban();
                break;
        }

        return true;
    }

}
