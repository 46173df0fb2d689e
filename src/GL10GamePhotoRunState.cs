/*
 * Idle state of GL10GameCamera: pulses its scale from m_PopCurver, replays a prompt sound every 5
 * seconds, and moves on to the finish state when touched.
 */
using UnityEngine;

public class GL10GamePhotoRunState : SCBaseState<GL10GameCamera>
{
	/// <summary>
	/// Starting at 1 means the first sound plays after about 4 seconds, and each later one plays
	/// every 5 seconds.
	/// </summary>
	private float time = 1;
	public override void Execute (SCTouchObject target)
	{
		time += Time.deltaTime ;
		if(time > 5)
		{
			this.time = 0;
			IWSound.zhuangban_xiangji_tishi();
		}
		this.Target.ScaleFromCurver(time);
	}

	public override bool touchDown (Vector3 t)
	{
		this.Target.TransToFinishState();
		IWSound.zhuangban_xiangji_zhaoxiang();
		return base.touchDown (t);
	}
}
