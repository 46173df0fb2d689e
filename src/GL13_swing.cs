/*
 * Drives the seesaw Animator through a single fly state and plays the seesaw sound during it.
 */
using UnityEngine;

public class GL13_swing : GL13_Base
{
    public Animator mSelfAnim;
    private SPAnimStateMgr runAnim;

    protected override void Start()
    {
        base.Start();
        runAnim = new SPAnimStateMgr(mSelfAnim);
        runAnim.RunStateAnimAdd(new string[] { A_FLY }, 0);
        // Hooks the seesaw sound to the fly state at 0.1.
        runAnim[A_FLY].addStateEvent(0.1f, ()=> { IWSound.find_qiaoqiaoban(); }, true);
    }
}
