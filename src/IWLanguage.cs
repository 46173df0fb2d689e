/// <summary>
/// The language the game speaks: the one in IWGameConfig, not a setting of its own.
/// </summary>
public class IWLanguage
{
    private static IWLanguage m_single = null;
    public static IWLanguage Singleton
    {
        get
        {
            if (m_single == null)
                m_single = new IWLanguage();
            return m_single;
        }
    }

    public string Language
    {
        get { return IWGameConfig.Singleton.GameCurrentLanguage; }
    }
}
