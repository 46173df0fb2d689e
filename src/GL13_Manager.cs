/*
 * Starts the butterfly round by broadcasting Init and plays the full-screen celebration when the
 * round ends.
 */
using UnityEngine;

public class GL13_Manager :  GL13_Base<GL13_Manager>
{
	#region

	#endregion


	protected override void Awake()
	{
		base.Awake();

        EventListener.Add(GL13_ID.GameCompleteEffect, OnGameCompleteEffect);

		//最后发送给GL13_OutInput进入交互状态
        WaitGoToDoing(0.2f, delegate ()
        {
            // Init switches GL13_BFAll into its random-show loop and GL13_OutInput into accepting
            // taps.
            Broadcast(GL13_ID.Init);
        });
    }


    private void OnGameCompleteEffect(IWGameEvent T)
    {
        // Holder receives 2.0 along with the delegate that plays the celebration sound.
        IWGameFullScreenEffect.Holder(2.0f, delegate ()
        {
            IWSound.find_qingzhu();
        });
    }
}
