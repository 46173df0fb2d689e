/*
 * Records the most recent Awake of each T as a static Single, which is null until then.
 */
using UnityEngine;

public class GL14Base<T> : GL14Base
    where T : GL14Base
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
        // If this object is not a T, the as cast stores null.
        m_single = this as T;
    }
}
