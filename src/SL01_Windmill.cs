/*
 * Plays a sound when the base class's run phase begins.
 */
using UnityEngine;

public class SL01_Windmill : BF_ClickBase
{
	protected override void OnEnterRun ()
	{
		IWSound.one_fengche_zhuandong();
	}
}
