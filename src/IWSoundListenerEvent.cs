/*
 * Maps UI and navigation game events to IWSound effects for the whole app lifetime. OnEnable
 * subscribes five handler pairs and OnDisable removes the same five, so both lists must be edited
 * together. Each handler ignores its event argument.
 */
using UnityEngine;

/// <summary>
///  这里添加所有关于游戏声音的监听
/// </summary>
public class IWSoundListenerEvent : MonoBehaviour
{
    void Start()
    {
        // DontDestroyOnLoad keeps these listeners alive across scene loads; it is called in Start,
        // which runs after the first OnEnable.
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        AddListener(IWGameEventID.IW_EVENT_OnHomeEnterButton, HomeClickSound);
        AddListener(IWGameEventID.IW_SOUND_ParentTopSound, ParentTopSound);
        AddListener(IWGameEventID.IW_SOUND_TurnPageSound, TurnPageSound);
        AddListener(IWGameEventID.IW_EVENT_OnReturnHone, ReturnHomeSound);
        AddListener(IWGameEventID.IW_EVENT_OnEnterMenu, TopMenuSound);
    }

    void OnDisable()
    {
        RemoveListener(IWGameEventID.IW_EVENT_OnHomeEnterButton, HomeClickSound);
        RemoveListener(IWGameEventID.IW_SOUND_ParentTopSound, ParentTopSound);
        RemoveListener(IWGameEventID.IW_SOUND_TurnPageSound, TurnPageSound);
        RemoveListener(IWGameEventID.IW_EVENT_OnReturnHone, ReturnHomeSound);
        RemoveListener(IWGameEventID.IW_EVENT_OnEnterMenu, TopMenuSound);
    }

    /// <summary>
    /// 游戏事件监听
    /// </summary>
    void AddListener(IWGameEventID id, CallbackEvent call)
    {
        // Wraps the CallbackEvent in IWGameEventMgr.VoidDelegate so callers can pass enum ids and
        // method groups; the id is sent as its int value.
        IWGameEventMgr.Instance.AddListener((int)id, new IWGameEventMgr.VoidDelegate(call));
    }

    /// <summary>
    /// 游戏事件移除监听
    /// </summary>
    void RemoveListener(IWGameEventID id, CallbackEvent call)
    {
        // Builds the wrapper the same way AddListener does, so each handler is removed under the
        // id it was added with.
        IWGameEventMgr.Instance.RemoveListener((int)id, new IWGameEventMgr.VoidDelegate(call));
    }


    /// <summary>
    /// 监听首页点击
    /// </summary>
    void HomeClickSound(IWGameEvent m) { IWSound.main_kaishi(); }

    /// <summary>
    /// 监听家长出口
    /// </summary>
    void ParentTopSound(IWGameEvent m) { IWSound.main_jiazhang_tanchu(); }

    /// <summary>
    /// 监听故事模式翻页
    /// </summary>
    void TurnPageSound(IWGameEvent m) { IWSound.book_fanye(); }

    /// <summary>
    /// 监听顶部返回首页
    /// </summary>
    void ReturnHomeSound(IWGameEvent m) { IWSound.book_fanhui(); }

    /// <summary>
    /// 顶部菜单出现
    /// </summary>
    void TopMenuSound(IWGameEvent m) { }
}
