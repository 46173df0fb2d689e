/*
 * Drifts the cloud right at 0.35 units per second and wraps it from x 6 back to -6, so one 12-unit
 * loop takes about 34 seconds.
 */
using UnityEngine;


public class GL13_cloud : GL13_Base
{
    protected override void Awake()
    {
        base.Awake();
        MainFSM.ChangeState(new RunState());
    }

    private class RunState : SCTouchObject.BaseState<GL13_cloud>
    {
        private float speed = 0.35f;
        public override void Execute(SCTouchObject target)
        {
            Target.Self.position += Vector3.right * Time.deltaTime * speed;
            if (Target.Self.position.x >= 6.0f)
            {
                var pos = Target.Self.position;
                pos.x = -6.0f;
                Target.Self.position = pos;
            }
        }
    }
}
