/*
 * Keeps the base run reaction and adds the pupa's shaking sound after it.
 */
using UnityEngine;

public class SL08_Pupa : BF_IdleRun {
	
	protected override void OnAnimRun()
	{
		base.OnAnimRun();
		
		IWSound.eight_yong_yaohuang();
	}
}
