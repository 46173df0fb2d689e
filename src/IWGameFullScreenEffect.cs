using UnityEngine;
using System.Collections;

/// <summary>
/// The full-screen celebration of a finished game. Its object is made on first use and kept
/// across levels; the effect itself is its child "Effect", shown only while held.
/// </summary>
public class IWGameFullScreenEffect : MonoBehaviour
{
    private static IWGameFullScreenEffect m_single = null;

    GameObject m_Effect;

    /// <summary>
    /// Shows the effect for time seconds, then hides it and calls done. A negative time keeps it
    /// up until the next level load.
    /// </summary>
    public static void Holder(float time, DelegateFunc done = null)
    {
        if (!m_single)
        {
            GameObject root = new GameObject(typeof(IWGameFullScreenEffect).Name);
            DontDestroyOnLoad(root);
            m_single = root.AddComponent<IWGameFullScreenEffect>();
            m_single.m_Effect = new GameObject("Effect");
            m_single.m_Effect.transform.parent = root.transform;
            m_single.m_Effect.SetActive(false);
        }
        m_single.Show(time, done);
    }

    void Show(float time, DelegateFunc done)
    {
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnBeginFullScreen);
        m_Effect.SetActive(true);

        if (time >= 0)
            StartCoroutine(Hold(time, done));
    }

    IEnumerator Hold(float time, DelegateFunc done)
    {
        yield return new WaitForSeconds(time);
        Hide();
        done();
    }

    void Hide()
    {
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnEndFullScreen);
        m_Effect.SetActive(false);
    }

    void OnLevelWasLoaded(int level)
    {
        if (m_Effect.activeSelf)
            Hide();
    }
}
