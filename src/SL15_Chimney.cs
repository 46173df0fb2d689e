/*
 * Plays the chimney's tap sound when the click base enters its run step.
 */
using UnityEngine;

public class SL15_Chimney : BF_ClickBase {


    protected override void OnEnterRun()
    {
        IWSound.fifteen_gongchan_dianji();
    }

}
