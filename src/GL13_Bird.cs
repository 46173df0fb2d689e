/*
 * Drives the bird Animator through idle and fly states and plays the bird sound during the fly
 * state.
 */
using UnityEngine;

public class GL13_Bird : GL13_Base
{
    #region
    public Animator mAnim = null;
    private SPAnimStateMgr runAnim;
    #endregion

    protected override void Start()
    {        
        base.Start();
        runAnim = new SPAnimStateMgr(mAnim);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_FLY }, 0);
        // Hooks the bird sound to the fly state at 0.05.
        runAnim[A_FLY].addStateEvent(0.05f, ()=> { IWSound.find_niao(); }, true);
    }


};
