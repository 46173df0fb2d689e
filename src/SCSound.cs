using UnityEngine;

/// <summary>
/// Plays the game's sounds: short clips by name from Resources, and one looping background
/// clip. One instance, made on first use and kept across levels.
/// </summary>
public class SCSound : MonoBehaviour
{
    /// <summary>
    /// The Resources folder that clip names are relative to (IWSound.OnInitScript sets it).
    /// </summary>
    public static string defaultPath = "";

    private static SCSound m_single = null;
    /// <summary>
    /// The SCSound already in the world (such as the kept IWSound), else a new one.
    /// </summary>
    public static SCSound Single
    {
        get
        {
            if (!m_single)
            {
                SCSound[] found = FindObjectsOfType<SCSound>();
                if (found.Length > 0)
                    m_single = found[0];
                else
                    new GameObject(typeof(SCSound).Name, typeof(SCSound));
            }
            return m_single;
        }
    }

    AudioSource m_Effect;
    AudioSource m_Background;
    bool m_Pause;

    /// <summary>
    /// While true nothing new plays and the background music is stopped; false starts it again.
    /// </summary>
    public bool pause
    {
        get { return m_Pause; }
        set
        {
            m_Pause = value;
            if (m_Pause)
                m_Background.Stop();
            else if (m_Background.clip != null && !m_Background.isPlaying)
                m_Background.Play();
        }
    }

    void Awake()
    {
        m_single = this;
        DontDestroyOnLoad(gameObject);

        m_Effect = gameObject.AddComponent<AudioSource>();
        m_Effect.playOnAwake = false;
        m_Effect.loop = false;

        m_Background = gameObject.AddComponent<AudioSource>();
        m_Background.playOnAwake = false;
        m_Background.loop = true;

        pause = !IWGameConfig.Singleton.GameIsSound;
    }

    /// <summary>
    /// Plays Resources/defaultPath + name unless paused.
    /// </summary>
    public void Play(string name)
    {
        if (m_Pause)
            return;

        m_Effect.clip = LoadClip(name);
        m_Effect.Play();
    }

    /// <summary>
    /// Plays the clip on target's own AudioSource, adding one when it has none. The clip is set
    /// even while paused, so the caller can play that source later.
    /// </summary>
    public void Play(string name, GameObject target)
    {
        AudioSource source = target.GetComponent<AudioSource>();
        if (!source)
        {
            source = target.AddComponent<AudioSource>();
            source.playOnAwake = false;
        }

        source.clip = LoadClip(name);
        if (!m_Pause)
            source.Play();
    }

    /// <summary>
    /// Loops clip at volume in place of the background music before.
    /// </summary>
    public void PlayBackgroundMusic(AudioClip clip, float volume)
    {
        m_Background.Stop();
        m_Background.clip = clip;
        m_Background.volume = volume;
        if (!m_Pause)
            m_Background.Play();
    }

    public void StopBackgroundMusic()
    {
        m_Background.Stop();
        m_Background.clip = null;
    }

    AudioClip LoadClip(string name)
    {
        return Resources.Load<AudioClip>(defaultPath + name);
    }
}
