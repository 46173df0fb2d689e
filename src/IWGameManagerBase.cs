using UnityEngine;

/// <summary>
/// Base of the game's own manager (ButterflyManager). On Awake it becomes IWGameManager.Instance,
/// is kept across levels and sets up the sound scripts.
/// </summary>
public abstract class IWGameManagerBase<T> : IWGameManager where T : IWGameManagerBase<T>
{
    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        IWSound.OnInitScript();
    }

    /// <summary>
    /// Tells the sound listener (IWSoundListener) to pause or resume all audio.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        m_ApplicationPaused = pause;
        IWGameEventMgr.Instance.Broadcast(IWGDefinition.IW_SoundListener_Pause, pause);
    }
}
