/*
 * Butterfly held frozen at animator speed 0 until tapped. A tap sets a random speed between 0.9
 * and 1.1, then after 0.5 s rewinds the fly clip to its start and freezes again.
 */
using UnityEngine;

public class SL14_BF : BF_Base
{

    private Animator m_SelfAnimator = null;

    protected override void Awake()
    {
        base.Awake();

        m_SelfAnimator = GetComponent<Animator>();

        m_SelfAnimator.speed = 0;
    }

    protected override void Start()
    {
        base.Start();
    }

    private float getAnimSpeed()
    {
        return Random.Range(0.9f, 1.1f);
    }

    public override bool OnTouchDown(Vector3 T)
    {
        // Speed 0 marks the frozen state; taps during the half-second of play are ignored because
        // the speed is not 0.
        if (m_SelfAnimator.speed == 0)
        {
            m_SelfAnimator.speed = getAnimSpeed();

            WaitGoToDoing(0.5f, delegate() {

                // Playing at normalised time 0 on layer 0 resets the clip to its first frame
                // before the freeze.
                m_SelfAnimator.Play(A_FLY, 0, 0);

                m_SelfAnimator.speed = 0;
            });
        }

        return base.OnTouchDown(T);
    }
}
