/*
 * Reads a scene aloud after it loads, when auto-reading is on and the scene is a story or game
 * level. A coroutine plays the scene's clips for the current language one after another on a
 * private AudioSource. The clip list comes from IWReadingData, keyed by scene name and then by
 * language. The load-before event cancels the coroutine and silences the source. The doing field
 * marks a running read, so only one read runs at a time. When a story scene finishes, the
 * coroutine broadcasts the auto page-turn event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 每次读完一遍，需要发个消息
/// </summary>
public class IWSoundReading : MonoBehaviour
{
    [Header("是否打印本脚本信息")]
    public bool m_isDebugInfo = false;

    AudioSource mSound;
    IEnumerator doing;

    void Awake()
    {
        // A dedicated non-looping source, so each clip ends and the next can follow. With
        // playOnAwake off, it stays silent until _reading assigns a clip.
        mSound = gameObject.AddComponent<AudioSource>();
        mSound.playOnAwake = false;
        mSound.loop = false;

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
        // Stops the read before the scene changes. Clearing doing lets the next ListenerLaterLevel
        // start a new read.
        if (doing != null)
        {
            StopCoroutine(doing);
            doing = null;
        }

        if (mSound.isPlaying)
            mSound.Stop();
    }

    void ListenerLaterLevel(IWGameEvent mEvent)
    {
        // Goes on only for story levels or for game levels named by the loaded scene.
        if ((!IWLevelConfig.Singleton.IsStoryLevel()) && !IWLevelConfig.Singleton.IsGameLevel(Application.loadedLevelName))
            return;

        if (!IWGameConfig.Singleton.IsAutoReadBook())
            return;

        // A read that is already running is left alone and not restarted.
        if (doing == null)
        {
            doing = _reading();
            StartCoroutine(doing);
        }
    }

    IEnumerator _reading()
    {
        // The debug flag is copied once, so changing it during a read has no effect until the next
        // read.
        bool isdebug = m_isDebugInfo;
        yield return new UnityEngine.WaitForSeconds(1.0f);

        List<string> soundfileList = null;

        IWReadingData readingData = IWReadingData.Initstance();
        if (readingData.data.ContainsKey(Application.loadedLevelName))
        {
            string lang = IWLanguage.Singleton.Language;
            if (readingData.data[Application.loadedLevelName].ContainsKey(lang))
            {
                soundfileList = readingData.data[Application.loadedLevelName][lang];
            }
        }

        if (soundfileList != null && soundfileList.Count > 0)
        {
            if (Debug.isDebugBuild && isdebug)
                Debug.Log("Had SoundFileList ... ... " + soundfileList.Count);

            int i = 0, count = soundfileList.Count;
            while (i < count)
            {
                // Clips load from Resources under "Sound/". A name that loads nothing is skipped
                // without any wait.
                AudioClip clip = Resources.Load<AudioClip>("Sound/" + soundfileList[i]);

                if (Debug.isDebugBuild && isdebug)
                    Debug.Log("file " + i + " " + soundfileList[i]);

                if (clip != null)
                {
                    mSound.clip = clip;
                    mSound.Play();

                    // Waits the clip's length plus one second. For example, clips of 3 s and 5 s
                    // give 1 + 4 + 6 = 11 s from the scene load to the end of reading.
                    yield return new UnityEngine.WaitForSeconds(clip.length + 1.0f);
                }
                i++;
            }
        }

        if (Debug.isDebugBuild && isdebug)
            Debug.Log("pass IWReading ... ...");

        // 如果是故事模式，该事件会告诉所有与故事相关的接口去跳转//
        if (IWLevelConfig.Singleton.IsStoryLevel())
        {
            IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_AUTO_Turnthepage);
        }

        // Clearing doing lets a later scene load start another read.
        doing = null;
    }
}
