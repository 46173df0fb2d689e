using UnityEngine;

/// <summary>
/// The NGUI shell, kept across levels: the nav bar (m_PanelUI) with its home, page and menu
/// buttons, the settings panel (m_PanelSetting), the back key, and every level load.
/// </summary>
public class IWNguiMgr : Singleton<IWNguiMgr>
{
    [Header("导航栏")]
    public IWPanelUI m_PanelUI;

    [Header("设置面板")]
    public IWPanelSetting m_PanelSetting;

    IWBackToHome m_BackToHome = new IWBackToHome();
    public IWBackToHome IWBackToHome
    {
        get { return m_BackToHome; }
    }

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        IWGameEventMgr.Instance.AddListener((int)IWGameEventID.IW_EVENT_AUTO_Turnthepage, new CallbackEvent(ListenerAutoTurnPage));
    }

    void OnDisable()
    {
        IWGameEventMgr.Instance.RemoveListener((int)IWGameEventID.IW_EVENT_AUTO_Turnthepage, new CallbackEvent(ListenerAutoTurnPage));
    }

    void Update()
    {
        m_BackToHome.OnUpdate();
    }

    /// <summary>
    /// Every level load goes through here: IW_EVENT_LoadLevelBefore with the new level's name,
    /// then the load. Application.LoadLevel called within a frame loads at the frame's end, so the
    /// rest comes when the level has loaded (OnLevelWasLoaded).
    /// </summary>
    public void LoadLevel(string name)
    {
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_LoadLevelBefore, name);
        Application.LoadLevel(name);
    }

    /// <summary>
    /// IW_EVENT_LoadLevelLater; the nav bar is hidden on the home level and shown on the others,
    /// then its arrows are fitted to the new level.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_LoadLevelLater);

        if (Application.loadedLevelName == IWLevelConfig.Singleton.HomeLevel)
            m_PanelUI.DisVisible();
        else
            m_PanelUI.Visible();
        m_PanelUI.gameObject.SendMessage("MSGHandleUIShowHide", SendMessageOptions.DontRequireReceiver);
    }

    public void SpriteHome()
    {
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnReturnHone);
        LoadLevel(IWLevelConfig.Singleton.HomeLevel);
    }

    /// <summary>
    /// The previous level of the loaded level's list; nothing on the first.
    /// </summary>
    public void SpriteLeft()
    {
        string level = IWLevelConfig.Singleton.PreviousLevel();
        if (level == null)
            return;

        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnLeftPage);
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_SOUND_TurnPageSound);
        LoadLevel(level);
    }

    /// <summary>
    /// The next level of the loaded level's list; nothing on the last.
    /// </summary>
    public void SpriteRight()
    {
        string level = IWLevelConfig.Singleton.NextLevel();
        if (level == null)
            return;

        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnRightPage);
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_SOUND_TurnPageSound);
        LoadLevel(level);
    }

    /// <summary>
    /// Opens the settings panel; its DisVisible ends the menu (IW_EVENT_OnExitMenu).
    /// </summary>
    public void SpriteMenu()
    {
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnEnterMenu);
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_SOUND_ParentTopSound);
        m_PanelSetting.Visible();
    }

    /// <summary>
    /// The home level's enter button: the story begins.
    /// </summary>
    public void HomeEnterButton()
    {
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnHomeEnterButton);
        LoadLevel(IWLevelConfig.Singleton.FirstStoryLevel);
    }

    /// <summary>
    /// The narration of a story page has ended (IWSoundReading): turn to the next page.
    /// </summary>
    void ListenerAutoTurnPage(IWGameEvent mEvent)
    {
        SpriteRight();
    }
}
