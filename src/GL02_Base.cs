/*
 * Gives each GL02_Base subclass T a static Single, set by the most recent Awake of a T.
 */
using System;
using UnityEngine;

public class GL02_Base : GL13_Base
{
}

// 单例模式
public class GL02_Base<T> : GL02_Base
    where T : GL02_Base
{
    private static T m_single;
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
