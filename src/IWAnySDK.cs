/*
 * Opens the settings panel's outside links. The first use of Single reads the text asset once into
 * a name-to-address table, and each On method opens the address under one fixed name, throwing
 * KeyNotFoundException when the file lacks that name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The links of the settings panel, read from Resources/IWAnySDK.txt: one line each, "name
/// address".
/// </summary>
public class IWAnySDK
{
    private static IWAnySDK m_single = null;
    public static IWAnySDK Single
    {
        get
        {
            if (m_single == null)
                m_single = new IWAnySDK();
            return m_single;
        }
    }

    Dictionary<string, string> m_Links = new Dictionary<string, string>();

    IWAnySDK()
    {
        TextAsset text = Resources.Load<TextAsset>("IWAnySDK");
        foreach (string line in text.text.Split('\n'))
        {
            // Spaces, tabs and a trailing carriage return all separate words, so "Email  x\r"
            // gives the two words "Email" and "x".
            string[] words = line.Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            // Lines with any other word count are skipped, and a repeated name keeps its last
            // address.
            if (words.Length == 2)
                m_Links[words[0]] = words[1];
        }
    }

    public void OnOpenEmail()
    {
        Application.OpenURL(m_Links["Email"]);
    }

    public void OnOpenJudge()
    {
        Application.OpenURL(m_Links["Judge"]);
    }

    public void OnOpenFacebook()
    {
        Application.OpenURL(m_Links["Facebook"]);
    }

    public void OnOpenGoogltalk()
    {
        Application.OpenURL(m_Links["Googltalk"]);
    }

    public void OnOpenTwitter()
    {
        Application.OpenURL(m_Links["Twitter"]);
    }
}
