/*
 * Sets a butterfly free. EnterFreeFly detaches it from its parent, then it wanders between random
 * points: first within one unit of the origin, then across x -6..6 and y -4..4. It keeps the z it
 * had when freed.
 */
using UnityEngine;
/// <summary>
/// G l09_ free.
/// </summary>
public class GL09_Free : BF_Base 
{
	private SPAnimStateMgr runAnim;

	protected override void Awake()
	{
		base.Awake();
		runAnim = new SPAnimStateMgr(transform.GetChild(0).GetComponent<Animator>());
		runAnim.RunStateAnimAdd(new string[] {A_IDLE,A_FLY},0);
	}
	public void EnterFreeFly()
	{
		MainFSM.ChangeState(new TakeOnesEase());
	}
	class TakeOnesEase : SCTouchObject.BaseState<GL09_Free>
	{
		private Vector3 des;
		private float speed = 0.2f;

		public override void Enter(SCTouchObject target)
		{
			Target.transform.parent = null;
			Target.runAnim["fly"].Play();
			initSpeed();
			
			des.x = UnityEngine.Random.Range(-1f,1f);
			des.y = UnityEngine.Random.Range(-1f,1f);
			des.z = Target.transform.position.z;
			Target.LookAt2D(des);
		}
		public override void Execute(SCTouchObject target)
		{
			Vector3 position = Vector3.MoveTowards(Target.transform.position, des, Time.deltaTime * speed);
			Target.transform.position = position;
			
			// Exact equality works because MoveTowards returns the target once it is in reach.
			if (position == des)
			{
				initNext();
				initSpeed();
				Target.LookAt2D(des);
			}
		}
		private void initNext()
		{
			des.x = UnityEngine.Random.Range(-6f,6f);
			des.y = UnityEngine.Random.Range(-4f,4f);
		}
		private void initSpeed()
		{
			speed = UnityEngine.Random.Range(0.2f,1);
			// Animator speed stays 1 up to a move speed of 0.5, then rises linearly to 2; a speed
			// of 0.8 gives 1.6.
			Target.runAnim.animator.speed = (speed > 0.5f ? (1+(speed-0.5f)/0.5f) : 1);
		}
	}
}
