/*
 * Persistent background-music switcher for scenes outside story mode. Awake indexes the inspector
 * list by scene name. While the component is enabled, it stops the shared SCSound background music
 * before each scene load. After the load it plays the clip configured for the new scene. Story
 * scenes are skipped, and scenes with no entry stay silent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class IWSoundBackground : MonoBehaviour
{
    [Serializable]
    public class LevelMatchSound
    {
        public string level;
        public AudioClip filename;

        [Header("音量")]
        [Range(0, 5)]
        public float volume;
    }

    [Header("场景与场景背景音效配置")]
    public List<LevelMatchSound> m_MatchSound;
    Dictionary<string, LevelMatchSound> m_MatchSoundDic;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        // With no list assigned the dictionary stays null, and ListenerLaterLevel checks for that
        // before any lookup.
        if (m_MatchSound != null)
        {
            m_MatchSoundDic = new Dictionary<string, LevelMatchSound>();
            int index = m_MatchSound.Count;
            // Walks from the last entry down to the first. Dictionary.Add throws on a repeated
            // level name, so each scene may appear only once.
            while (index-- > 0)
            {
                m_MatchSoundDic.Add(m_MatchSound[index].level, m_MatchSound[index]);
            }
        }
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

    /// <summary>
    /// Runs before every scene load, so the previous scene's music never carries over, even into a
    /// scene with no entry.
    /// </summary>
    void ListenerBeforeLevel(IWGameEvent mEvent)
    {
        SCSound.Single.StopBackgroundMusic();
    }

    void ListenerLaterLevel(IWGameEvent mEvent)
    {
        // Story 所有关卡有专属背景音乐
        if (IWLevelConfig.Singleton.IsStoryLevel())
        {
            return;
        }

        // 所有非故事书背景音效配置
        if (m_MatchSoundDic != null && m_MatchSoundDic.ContainsKey(Application.loadedLevelName))
        {
            // Application.loadedLevelName is read after the load, so it names the new scene.
            LevelMatchSound match = m_MatchSoundDic[Application.loadedLevelName];
            SCSound.Single.PlayBackgroundMusic(match.filename, match.volume);

            if (Debug.isDebugBuild)
                Debug.Log("BackgroundSoundFile " + match.filename);

        }
    }
}
