using UnityEngine;

/// <summary>
/// The game's manager, kept across levels. It tells whether the game is running: not while the
/// settings panel is open and not while the application is paused.
/// </summary>
public abstract class IWGameManager : MonoBehaviour
{
    public static IWGameManager Instance { get; protected set; }

    bool m_MenuOpen = false;
    protected bool m_ApplicationPaused = false;

    public abstract string GameApplicationName();

    /// <summary>
    /// The languages of the game; the first is the default one.
    /// </summary>
    public virtual string[] GameLanguage()
    {
        return new string[1] { "English" };
    }

    public bool IsGameRunning()
    {
        return !m_MenuOpen && !m_ApplicationPaused;
    }

    void OnEnable()
    {
        IWGameEventMgr.Instance.AddListener((int)IWGameEventID.IW_EVENT_OnEnterMenu, new CallbackEvent(ListenerEnterMenu));
        IWGameEventMgr.Instance.AddListener((int)IWGameEventID.IW_EVENT_OnExitMenu, new CallbackEvent(ListenerExitMenu));
    }

    void OnDisable()
    {
        IWGameEventMgr.Instance.RemoveListener((int)IWGameEventID.IW_EVENT_OnEnterMenu, new CallbackEvent(ListenerEnterMenu));
        IWGameEventMgr.Instance.RemoveListener((int)IWGameEventID.IW_EVENT_OnExitMenu, new CallbackEvent(ListenerExitMenu));
    }

    void ListenerEnterMenu(IWGameEvent mEvent)
    {
        m_MenuOpen = true;
    }

    void ListenerExitMenu(IWGameEvent mEvent)
    {
        m_MenuOpen = false;
    }
}
