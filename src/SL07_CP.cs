/*
 * Keeps the base run reaction and adds this caterpillar's tap sound after it.
 */
using UnityEngine;

public class SL07_CP : BF_IdleRun {

    protected override void OnAnimRun()
    {
        base.OnAnimRun();

        IWSound.seven_chongzi_dianji();
    }
}
