/*
 * Shrinks GL10GameCamera by m_FinishCurver over about a quarter second. It then triggers the
 * photo, clears the state machine and destroys the object.
 */
using UnityEngine;

public class GL10GamePhoto_FinishState : SCBaseState<GL10GameCamera>
{
	private float time = 0;
	public override void Execute (SCTouchObject target)
	{
		this.time += Time.deltaTime * 4;
		Target.FinishFromCurve(time);
		if(time > 1)
		{
			Target.SendMessageToPhoto();
			Target.NothingState();
			Target.DestroyMyself();
		}
	}
}
