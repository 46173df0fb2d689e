using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The levels of the game, read from Resources/IWLevelConfig.txt: one line per list, its name
/// ("home", "story" or "game") and then its levels in order, separated by spaces.
/// </summary>
public class IWLevelConfig
{
    private static IWLevelConfig m_single = null;
    public static IWLevelConfig Singleton
    {
        get
        {
            if (m_single == null)
                m_single = new IWLevelConfig();
            return m_single;
        }
    }

    string m_Home;
    List<string> m_Story = new List<string>();
    List<string> m_Game = new List<string>();

    IWLevelConfig()
    {
        TextAsset text = Resources.Load<TextAsset>("IWLevelConfig");
        foreach (string line in text.text.Split('\n'))
        {
            string[] words = line.Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
                continue;

            if (words[0] == "home")
                m_Home = words[1];
            else if (words[0] == "story")
                m_Story.AddRange(words[1..]);
            else if (words[0] == "game")
                m_Game.AddRange(words[1..]);
        }
    }

    public string HomeLevel
    {
        get { return m_Home; }
    }

    public string FirstStoryLevel
    {
        get { return m_Story[0]; }
    }

    /// <summary>
    /// 当前关卡是否是故事关卡
    /// </summary>
    public bool IsStoryLevel()
    {
        return IsStoryLevel(Application.loadedLevelName);
    }

    public bool IsStoryLevel(string name)
    {
        return m_Story.Contains(name);
    }

    public bool IsGameLevel(string name)
    {
        return m_Game.Contains(name);
    }

    /// <summary>
    /// The loaded level is the first of its list.
    /// </summary>
    public bool IsFirstLEvel()
    {
        List<string> list = LevelList(Application.loadedLevelName);
        return list != null && list.IndexOf(Application.loadedLevelName) == 0;
    }

    /// <summary>
    /// The loaded level is the last of its list.
    /// </summary>
    public bool IsLastLevel()
    {
        List<string> list = LevelList(Application.loadedLevelName);
        return list != null && list.IndexOf(Application.loadedLevelName) == list.Count - 1;
    }

    /// <summary>
    /// The level after the loaded one in its list, or null.
    /// </summary>
    public string NextLevel()
    {
        return LevelAt(1);
    }

    /// <summary>
    /// The level before the loaded one in its list, or null.
    /// </summary>
    public string PreviousLevel()
    {
        return LevelAt(-1);
    }

    string LevelAt(int step)
    {
        string name = Application.loadedLevelName;
        List<string> list = LevelList(name);
        if (list == null)
            return null;

        int i = list.IndexOf(name) + step;
        return (i >= 0 && i < list.Count) ? list[i] : null;
    }

    List<string> LevelList(string name)
    {
        if (m_Story.Contains(name))
            return m_Story;
        if (m_Game.Contains(name))
            return m_Game;
        return null;
    }
}
