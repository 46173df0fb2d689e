/*
 * Gives T a static Single that points at the last instance whose Awake ran; it stays null until
 * any such Awake runs.
 */
using UnityEngine;

public class BF_Base<T> : BF_Base where T : BF_Base
{
    private static T m_single = null;
    public static T Single
    {
        get
        {
            return m_single;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        m_single = this as T;
    }
}
