using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs: every read and write goes to PlayerPrefs, and Save
/// writes them to disk so a new run reads them back.
/// </summary>
public class IWGameConfig
{
    const string KEY_SOUND = "IWGameConfig.GameIsSound";
    const string KEY_READ = "IWGameConfig.GameReadConfig";
    const string KEY_SELECT = "IWGameConfig.GameSelectConfig";

    private static IWGameConfig m_single = null;
    public static IWGameConfig Singleton
    {
        get
        {
            if (m_single == null)
                m_single = new IWGameConfig();
            return m_single;
        }
    }

    /// <summary>
    /// The game manager's language at the saved content choice (GameSelectConfig).
    /// </summary>
    public string GameCurrentLanguage
    {
        get { return IWGameManager.Instance.GameLanguage()[GameSelectConfig]; }
    }

    /// <summary>
    /// Sound on (the default) or off.
    /// </summary>
    public bool GameIsSound
    {
        get { return PlayerPrefs.GetInt(KEY_SOUND, 1) != 0; }
        set { PlayerPrefs.SetInt(KEY_SOUND, value ? 1 : 0); }
    }

    /// <summary>
    /// Read mode, 0 to 2; 0 (the default) reads the story pages aloud.
    /// </summary>
    public int GameReadConfig
    {
        get { return PlayerPrefs.GetInt(KEY_READ, 0); }
        set { PlayerPrefs.SetInt(KEY_READ, value); }
    }

    /// <summary>
    /// Content choice, 0 (the default) or 1.
    /// </summary>
    public int GameSelectConfig
    {
        get { return PlayerPrefs.GetInt(KEY_SELECT, 0); }
        set { PlayerPrefs.SetInt(KEY_SELECT, value); }
    }

    public void Save()
    {
        PlayerPrefs.Save();
    }

    public bool IsAutoReadBook()
    {
        return GameReadConfig == 0;
    }
}
