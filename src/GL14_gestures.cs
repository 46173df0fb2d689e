/*
 * Shows the hint views when the game begins and hides all of them on any touch, listening for both
 * events between OnEnable and OnDisable.
 */
using UnityEngine;

public class GL14_gestures : GL14Base {

	public GameObject[] theViews;

	protected override void OnEnable ()
	{
		base.OnEnable ();
		AddListener (EventID.ID_Game_Input_TouchDown, OnEventGameInputTouchDown);
		AddListener (EventID.ID_Game_Begin, OnEventGameBegin);
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		RemoveListener (EventID.ID_Game_Input_TouchDown, OnEventGameInputTouchDown);
		RemoveListener (EventID.ID_Game_Begin, OnEventGameBegin);
	}

	protected override void OnEventGameInputTouchDown (IWGameEvent T)
	{
		foreach (GameObject item in theViews)
		{
			item.SetActive(false);
		}
	}

	protected override void OnEventGameBegin (IWGameEvent T)
	{
		foreach (GameObject item in theViews)
		{
			item.SetActive(true);
		}
	}
}
