using System;
using UnityEngine;

/// <summary>
/// A tap area made of a child object: a touch down on it calls back with that child.
/// </summary>
public class SPTouchChild : SCTouchBase2D
{
    /// <summary>
    /// What a touch down on a tap area tells its callback.
    /// </summary>
    public class Info
    {
        public Transform Child;
    }

    private Func<Info, bool> m_OnTouchDown = null;

    /// <summary>
    /// Makes child a tap area, with a box collider, that calls onTouchDown.
    /// </summary>
    public static SPTouchChild Create(GameObject child, Func<Info, bool> onTouchDown)
    {
        child.AddComponent<BoxCollider2D>();
        SPTouchChild area = child.AddComponent<SPTouchChild>();
        area.m_OnTouchDown = onTouchDown;
        return area;
    }

    /// <summary>
    /// A game that is not running ignores touches, as BF_Base does.
    /// </summary>
    public override void OnUpdate()
    {
        if (IWGameManager.Instance.IsGameRunning())
            base.OnUpdate();
    }

    public override bool OnTouchDown(Vector3 T)
    {
        Info info = new Info();
        info.Child = transform;
        return m_OnTouchDown(info);
    }
}
