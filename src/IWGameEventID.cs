/// <summary>
/// Game event ids, cast to int for IWGameEventMgr. Values run from 101 with no gaps, so
/// IW_EVENT_LoadLevelBefore is 115 and IW_EVENT_AUTO_Turnthepage is 118. Inserting a member shifts
/// every later value.
/// </summary>
public enum IWGameEventID
{
    IW_EVENT_OnClickLevel = 101,
    IW_EVENT_OnReturnHone,
    IW_EVENT_OnLeftPage,
    IW_EVENT_OnRightPage,
    IW_EVENT_OnEnterMenu,
    IW_EVENT_OnExitMenu,
    IW_EVENT_OnHomeEnterButton,
    IW_EVENT_OnLastLevelReturnHome,
    IW_EVENT_OnLastLevelFirstLevel,
    IW_EVENT_OnBeginFullScreen,
    IW_EVENT_OnEndFullScreen,
    IW_SOUND_FOCUS,
    IW_SOUND_ParentTopSound,
    IW_SOUND_TurnPageSound,

    IW_EVENT_LoadLevelBefore,
    IW_EVENT_LoadLevelLater,
    IW_SEND_NguiCamera,

    IW_EVENT_AUTO_Turnthepage,
}
