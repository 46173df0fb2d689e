using UnityEngine;

/// <summary>
/// Unity3D的音频侦听器
/// iOS app进入后台时会自动暂停，恢复活跃状态时会自动开始
/// 若只暂停程序的一部分，可用AudioListener.pause = true;，把listener在音乐停止的时间段放在场景中就可以做到这样的行为
/// </summary>
public class IWSoundListener : MonoBehaviour
{
	public IWSoundListener()
	{
	}

	private AudioListener m_AudioListener = null;

	#region base
	private static IWSoundListener m_single = null;
	/// <summary>
	/// This is created lazily. Building the GameObject with this component runs Awake at once, and
	/// Awake sets m_single, so the getter returns the new instance.
	/// </summary>
	public static IWSoundListener Single
	{
		get
		{
			if (!m_single)
			{
				GameObject singleton = new GameObject(typeof(IWSoundListener).Name, typeof(IWSoundListener));
				singleton.GetInstanceID();
			}
			return m_single;
		}
	}
	#endregion 

	/// <summary>
    /// 开启监听
    /// </summary>
	public void BeginListener()
	{
		// AudioListener.pause is a static Unity setting, so it pauses or resumes all audio, not
		// only this object's listener.
		AudioListener.pause = false;
	}

	/// <summary>
    /// 暂停监听
    /// </summary>
	public void StopListener()
	{
		AudioListener.pause = true;
	}

	/// <summary>
    /// 判断是否暂停监听
    /// </summary>
	public bool IsListenerPause()
	{
		return AudioListener.pause;
	}

	/// <summary>
    /// PLUGIN_ANDROID 接收是系统级的backgroundError指令，这个时间app没被真正暂停。
    /// </summary>
	private void ListenerApplicationPause(IWGameEvent mEvent)
	{
        // Parameter 0 must be a bool. True pauses the audio and false resumes it.
        bool pause = mEvent.GetParameter<bool>(0);
        if (pause)
            StopListener();
        else
            BeginListener();
	}

	#region 系统API
	// ========================================================================================
	// only called once when gameobject is created.  (reset values when needed)
	// ========================================================================================
	void Awake()
	{
		// set static singleton
		m_single = this;
		// Get SoundListerner.
		m_AudioListener = this.GetComponent<AudioListener>();
		// This reuses an existing AudioListener on this object and adds one only when none is
		// present.
		if (!m_AudioListener)
        {
            m_AudioListener = this.gameObject.AddComponent<AudioListener>();
		}
	}

	// ========================================================================================
	// called once the first tick the SoundListerner comes into existence.
	// ========================================================================================
	void Start()
	{
		// The object survives scene loads, so the singleton and its listener persist.
		GameObject.DontDestroyOnLoad(gameObject);
	}

	void OnEnable()
	{
		// Pause events are received only while this component is enabled.
		IWGameEventMgr.Instance.AddListener(IWGDefinition.IW_SoundListener_Pause, ListenerApplicationPause);
	}

	void OnDisable()
	{
		IWGameEventMgr.Instance.RemoveListener(IWGDefinition.IW_SoundListener_Pause, ListenerApplicationPause);
	}
	#endregion 
	
}
