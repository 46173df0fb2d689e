/*
 * Keeps the base run reaction and adds this insect's tap sound after it.
 */
using UnityEngine;

public class SL08_Insect : BF_IdleRun {

    protected override void OnAnimRun()
    {
        base.OnAnimRun();

        IWSound.eight_chongzi_dianji();
    }
}
