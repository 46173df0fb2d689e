/*
 * Plays the flower's tap sound when the click base enters its run step.
 */
using UnityEngine;

public class SL02_hua : BF_ClickBase {

    protected override void OnEnterRun()
    {
        IWSound.two_huaduo_dianji();
    }
}
