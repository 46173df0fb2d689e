/*
 * Runs the base reaction, then picks a tap sound by GameObject name: SL09_PupaA and SL09_PupaB
 * each get their own sound, and any other name gets the third.
 */
using UnityEngine;

public class SL09_BF : BF_IdleRun
{

    protected override void OnAnimRun()
    {
        base.OnAnimRun();

        if(name == "SL09_PupaA")
        {
            IWSound.nine_hudieA_dianji();
        }
        else if(name == "SL09_PupaB")
        {
            IWSound.nine_hudieB_dianji();
        }
        else
        {
            IWSound.nine_hudieC_dianji();
        }
    }
}
