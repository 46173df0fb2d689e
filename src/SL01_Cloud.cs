/*
 * Drifts a cloud right at a random 0.05 to 0.15 units per second. It fades out between x = 3.3 and
 * 3.55, wraps to x = -0.2, and fades back in by x = -0.1.
 */
using UnityEngine;

public class SL01_Cloud : BF_StoryBase {

	protected override void Start ()
	{
		base.Start ();
		MainFSM.ChangeState (new RunState ());
	}
	protected class RunState : BaseState<SL01_Cloud>
	{
		SpriteRenderer spriteRenderer;
		float speed;
		public override void Enter (SCTouchObject target)
		{
			spriteRenderer = Target.GetComponent<SpriteRenderer> ();
			speed = Random.Range (0.05f, 0.15F);
		}

		public override void Execute (SCTouchObject target)
		{
			Target.Self.position += Vector3.right * Time.deltaTime * speed;
			Vector3 p = Target.Self.position;
			if (p.x > 3.3f) {
				Color color = spriteRenderer.color;
				// Alpha falls over 0.25 units past 3.3, e.g. x = 3.425 gives 0.5.
				color.a = 1-(Mathf.Abs (p.x - 3.3f) / (0.5f / 2));
				if (color.a <= 0) {
					color.a = 0;
					Target.Self.position = new Vector3 (-0.2f, p.y, p.z);
				}
				spriteRenderer.color = color;
			}
			if (p.x < -0.1f) {
				Color color = spriteRenderer.color;
				color.a = (p.x - (-0.2f)) / ( 0.1f);
				
				spriteRenderer.color = color;
			}
		
		}
	}
}
