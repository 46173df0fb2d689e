/*
 * Plays the car's tap sound when the click base enters its run step.
 */
using UnityEngine;

public class SL15_Car : BF_ClickBase {

    protected override void OnEnterRun()
    {
        IWSound.fifteen_qiche_dianji();
    }
}
