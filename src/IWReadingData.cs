using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The narration of the story pages, read from Resources/IWReadingData.txt: one line per level
/// and language, "level language clip clip ...", the clips being names under Resources/Sound/.
/// </summary>
public class IWReadingData
{
    private static IWReadingData m_single = null;
    public static IWReadingData Initstance()
    {
        if (m_single == null)
            m_single = new IWReadingData();
        return m_single;
    }

    /// <summary>
    /// level → language → the narration clips in order
    /// </summary>
    public Dictionary<string, Dictionary<string, List<string>>> data = new Dictionary<string, Dictionary<string, List<string>>>();

    IWReadingData()
    {
        TextAsset text = Resources.Load<TextAsset>("IWReadingData");
        foreach (string line in text.text.Split('\n'))
        {
            string[] words = line.Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 3)
                continue;

            if (!data.ContainsKey(words[0]))
                data.Add(words[0], new Dictionary<string, List<string>>());
            data[words[0]][words[1]] = new List<string>(words[2..]);
        }
    }
}
