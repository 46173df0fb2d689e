/*
 * Butterfly whose idle state waits for a tap, then flies along a large vertical curve for about
 * 3.3 seconds before returning to idle. On entry FlyState switches the animator to fly and saves
 * the parent and transform. On exit it restores both and crossfades back to idle, so the flight
 * ends where it began.
 */
using UnityEngine;

public class SL11_BF : BF_Base
{

    [Header("待机的模型")]
    public Animator        m_IdleGameObject     = null;
    [Header("飞行曲线，幅度大")]
    public AnimationCurve  m_FlyCurver          = null;

    // ----------------------- Local -------------------
    private Transform           m_Parent        = null;
    private SCTransform         m_OldTransform  = null;

    private class IdleState : BaseState<SL11_BF>
    {
        public override bool touchDown(Vector3 t)
        {
            Target.MainFSM.ChangeState(new FlyState());
            
            IWSound.eleven_hudie_dianji();
            return base.touchDown(t);
        }
    }

    private class FlyState : BaseState<SL11_BF>
    {
        private float time = 0;

        public override void Enter(SCTouchObject target)
        {
            Target.SetModelState(false, true);
            Target.LeaveParent();
        }

        public override void Execute(SCTouchObject target)
        {
            // Scaling by 0.3 stretches the curve's 0 to 1 time range over 1 / 0.3 ≈ 3.3 seconds of
            // real time.
            time += Time.deltaTime * 0.3f;
            // Absolute position from the saved start each frame; the trailing factor of 1 leaves
            // the curve height unscaled.
            Target.Self.position = Target.m_OldTransform.Position + Vector3.up * Target.m_FlyCurver.Evaluate(time) * 1;
            
            if (time > 1)
            {
                Target.MainFSM.ChangeState(new IdleState());
            }
        }

        public override void Exit(SCTouchObject target)
        {
            Target.StopParent();
            Target.SetModelState(true, false);
        }
    }

    protected override void Start()
    {
        base.Start();
        
        // IdleState plays nothing on entry, so until the first tap the animator shows whatever
        // clip it starts with.
        MainFSM.ChangeState(new IdleState());
    }

    /// <summary>
    /// Both flags can be true; fly is applied second, so it would win.
    /// </summary>
    private void SetModelState(bool idle, bool fly)
    {
        if (idle)
        {
            // Blends back to idle on layer 0, while fly is started with an instant Play.
            m_IdleGameObject.CrossFade(A_IDLE, 0.1f, 0);
        }
        if (fly)
        {
            m_IdleGameObject.Play(A_FLY);
        }
    }

    private void LeaveParent()
    {
        m_Parent = Self.parent;

        m_OldTransform = new SCTransform(Self);
    }

    private void StopParent()
    {
        Self.parent = m_Parent;

        m_OldTransform.ValueTo(Self);
    }
}
