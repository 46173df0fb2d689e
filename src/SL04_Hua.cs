/*
 * Plays the flower's tap sound when the click base enters its run step.
 */
using UnityEngine;

public class SL04_Hua : BF_ClickBase {

	protected override void OnEnterRun()
	{
		IWSound.four_huaduo_dianji();
	}
}
