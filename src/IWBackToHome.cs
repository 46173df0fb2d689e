using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The back key (Escape): it goes to the handler added last, such as the open panel on top.
/// IWNguiMgr ticks it every frame.
/// </summary>
public class IWBackToHome
{
    public interface IOnBackspace
    {
        void OnBack();
    }

    List<IOnBackspace> m_Handlers = new List<IOnBackspace>();

    /// <summary>
    /// Adds handler as the last one; a handler already in keeps its place.
    /// </summary>
    public void AddEvent(IOnBackspace handler)
    {
        if (!m_Handlers.Contains(handler))
            m_Handlers.Add(handler);
    }

    public void RemoveEvent(IOnBackspace handler)
    {
        m_Handlers.Remove(handler);
    }

    public void OnUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && m_Handlers.Count > 0)
            m_Handlers[m_Handlers.Count - 1].OnBack();
    }
}
