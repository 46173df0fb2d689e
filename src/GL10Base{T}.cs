/*
 * Single points to the most recently awakened instance and is null before any Awake.
 */
using UnityEngine;
using System;

public class GL10Base<T> : GL10Base where T : GL10Base
{
    private static T m_single;
    protected override void Awake()
    {
        base.Awake();
        m_single = this as T;
    }
    public static T Single
    {
        get
        {
            return m_single;
        }
    }
}
