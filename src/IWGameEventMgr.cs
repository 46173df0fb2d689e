using System.Collections.Generic;

/// <summary>
/// The game's event hub: listeners register by ID and every broadcast of that ID reaches them.
/// </summary>
public class IWGameEventMgr
{
    /// <summary>
    /// Wraps a callback. Two wrappers of equal callbacks (same method, same target) are equal, so
    /// removing with a new wrapper removes the one added before.
    /// </summary>
    public class VoidDelegate
    {
        CallbackEvent m_Callback;

        public VoidDelegate(CallbackEvent callback)
        {
            m_Callback = callback;
        }

        public void Invoke(IWGameEvent gameEvent)
        {
            m_Callback(gameEvent);
        }

        public override bool Equals(object obj)
        {
            VoidDelegate other = obj as VoidDelegate;
            return other != null && System.Delegate.Equals(m_Callback, other.m_Callback);
        }

        public override int GetHashCode()
        {
            return m_Callback == null ? 0 : m_Callback.GetHashCode();
        }
    }

    private static IWGameEventMgr m_Instance = null;
    public static IWGameEventMgr Instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new IWGameEventMgr();
            return m_Instance;
        }
    }

    Dictionary<int, List<VoidDelegate>> m_Listeners = new Dictionary<int, List<VoidDelegate>>();

    public void AddListener(int id, CallbackEvent callback)
    {
        AddListener(id, new VoidDelegate(callback));
    }

    public void AddListener(int id, VoidDelegate listener)
    {
        List<VoidDelegate> list;
        if (!m_Listeners.TryGetValue(id, out list))
        {
            list = new List<VoidDelegate>();
            m_Listeners.Add(id, list);
        }
        list.Add(listener);
    }

    public void RemoveListener(int id, CallbackEvent callback)
    {
        RemoveListener(id, new VoidDelegate(callback));
    }

    /// <summary>
    /// Removes one registration equal to listener; nothing happens when there is none.
    /// </summary>
    public void RemoveListener(int id, VoidDelegate listener)
    {
        List<VoidDelegate> list;
        if (m_Listeners.TryGetValue(id, out list))
            list.Remove(listener);
    }

    /// <summary>
    /// Calls the listeners registered when the broadcast starts, in the order they were added. A
    /// listener may add or remove listeners meanwhile; that counts from the next broadcast.
    /// </summary>
    public void Broadcast(int id, params object[] parameters)
    {
        List<VoidDelegate> list;
        if (!m_Listeners.TryGetValue(id, out list))
            return;

        IWGameEvent gameEvent = new IWGameEvent(id, parameters);
        foreach (VoidDelegate listener in list.ToArray())
            listener.Invoke(gameEvent);
    }

    public bool HasListener(int id)
    {
        List<VoidDelegate> list;
        return m_Listeners.TryGetValue(id, out list) && list.Count > 0;
    }
}
