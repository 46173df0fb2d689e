/*
 * At Start, picks the end-of-level sprite for the current game language from an inspector table;
 * if no entry matches, the renderer keeps its existing sprite.
 */
using UnityEngine;

public class IWLevelEnd : MonoBehaviour {

    [Header("设置语言对应的显示")]
    public LanguageMatchTexture[] m_Setting = null;

    private SpriteRenderer m_SpriteRenderer = null;

    [System.Serializable]
    public class LanguageMatchTexture
    {
        public string language;
        public Sprite sprite;
    }
    
    void Start()
    {
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
        string language = IWGameConfig.Singleton.GameCurrentLanguage;
        int length = m_Setting == null ? 0 : m_Setting.Length;
        // Scans from the last entry backwards, so when two entries share a language the later one
        // wins; a null table gives length 0 and skips the loop.
        while (length-- > 0)
        {
            if (language == m_Setting[length].language)
            {
                m_SpriteRenderer.sprite = m_Setting[length].sprite;
                break;
            }
        }
    }
}
