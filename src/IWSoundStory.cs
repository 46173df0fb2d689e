/*
 * Story-mode background music that persists across scenes and fades rather than cutting off.
 * Before a load, the event's first parameter names the target scene. Music carries on into story
 * scenes, fades to silence over 0.1 s but keeps playing into game levels, and fades then stops for
 * any other scene. After a load into a story scene with sound on, it starts the looping clip if
 * needed and fades up to mMaxVolume over 0.3 s. Both kinds of fade go through WaitAMinuteDoing on
 * the lazily created StoryMusic source.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// Post : 故事模式下所有场景的背景音乐配置
/// </summary>
public class IWSoundStory : MonoBehaviour
{
    [Header("故事书背景音乐")]
    public AudioClip bkSoundClipName;

    private AudioSource m_AudioSource;

    [Header("音乐音量")]
    [Range(0, 5)]
    public float mMaxVolume = 1.0f;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void OnEnable()
    {
        IWGameEventMgr.Instance.AddListener((int)IWGameEventID.IW_EVENT_LoadLevelBefore, new CallbackEvent(ListenerBeforeLevel));
        IWGameEventMgr.Instance.AddListener((int)IWGameEventID.IW_EVENT_LoadLevelLater, new CallbackEvent(ListenerLaterLevel));
    }

    void OnDisable()
    {
        IWGameEventMgr.Instance.RemoveListener((int)IWGameEventID.IW_EVENT_LoadLevelBefore, new CallbackEvent(ListenerBeforeLevel));
        IWGameEventMgr.Instance.RemoveListener((int)IWGameEventID.IW_EVENT_LoadLevelLater, new CallbackEvent(ListenerLaterLevel));
    }

    void ListenerBeforeLevel(IWGameEvent mEvent)
    {
        // Parameter 0 is read as the name of the scene about to load, not the current one.
        string tlevelname = mEvent.GetParameter<string>(0);

        if (IWLevelConfig.Singleton.IsStoryLevel(tlevelname))
        {
            return;
        }
        else if (IWLevelConfig.Singleton.IsGameLevel(tlevelname))
        {
            // Playback continues at volume zero, so a return to a story scene fades the same track
            // back in without restarting it.
            StartCoroutine(WaitAMinuteDoing(StoryMusic.volume, 0.0f, 0.1f, (t) => { StoryMusic.volume = t; }, () => { }));
        }
        else
        {
            // Stop runs only after the fade has reached zero.
            StartCoroutine(WaitAMinuteDoing(StoryMusic.volume, 0.0f, 0.1f, (t) => { StoryMusic.volume = t; },() => { StoryMusic.Stop(); }));
        }

    }

    void ListenerLaterLevel(IWGameEvent mEvent)
    {

        if (IWLevelConfig.Singleton.IsStoryLevel())
        {
            if (!IWGameConfig.Singleton.GameIsSound)
                return;

            // The clip is assigned once and starts at volume 0, so the fade below raises it from
            // silence.
            if (StoryMusic.clip == null )
            {
                StoryMusic.clip = getStoryMusicResource();
                StoryMusic.volume = 0f;
            }
            if (!StoryMusic.isPlaying)
            {
                StoryMusic.Play();
            }

            // Fades from the current volume; when sound is off, the method returns earlier and no
            // music starts.
            StartCoroutine(WaitAMinuteDoing(StoryMusic.volume, mMaxVolume, 0.3f, (t) => { StoryMusic.volume = t; }, () => { }));
        }
    }

    AudioClip getStoryMusicResource()
    {
        return bkSoundClipName;
    }

    AudioSource StoryMusic
    {
        get
        {
            // Reuses an AudioSource already on the object or adds one, then forces looping and
            // turns off playOnAwake. Unity's bool check also treats a destroyed component as
            // missing.
            if (!m_AudioSource)
            {
                if (!gameObject.audio)
                {
                    m_AudioSource = gameObject.AddComponent<AudioSource>();
                }
                else
                {
                    m_AudioSource = gameObject.audio;
                }
            
                m_AudioSource.loop = true;
                m_AudioSource.playOnAwake = false;
            }
            return m_AudioSource;
        }
    }
    

    /// <summary>
    /// Linear fade. Each step adds Time.deltaTime to time and passes init + (dest - init) * p to
    /// every, with p clamped to 1 on the last step, then calls doing once. Example: init 0, dest 1
    /// and t 0.3 with steps of 0.1 give 0.33, 0.67 and 1. A t of 0 or less skips the loop and calls
    /// doing at once.
    /// </summary>
    IEnumerator WaitAMinuteDoing(float init, float dest, float t, System.Action<float> every, System.Action doing)
    {
        float time = 0.0f;
        while (time < t)
        {
            time += Time.deltaTime;
            float p = (time >= t) ? 1 : time / t;

            every(init + (dest - init) * p);

            yield return new UnityEngine.WaitForSeconds(Time.deltaTime);
        }
        doing();
    }
}
