using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ticks, each frame, the SPAnimStateMgrs of the animator on its object; SPAnimStateMgr adds one
/// per animator.
/// </summary>
public class SPAnimStateTicker : MonoBehaviour
{
    private readonly List<SPAnimStateMgr> m_Mgrs = new List<SPAnimStateMgr>();

    internal void Add(SPAnimStateMgr mgr)
    {
        m_Mgrs.Add(mgr);
    }

    private void Update()
    {
        foreach (SPAnimStateMgr mgr in m_Mgrs)
        {
            mgr.Tick();
        }
    }
}
