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
    IEnumerator m_Holding;

    /// <summary>
    /// Shows the effect for time seconds, then hides it and calls done. A negative time keeps it
    /// up until the next level load. A level load ends the effect without calling done.
    /// </summary>
    public static void Holder(float time, DelegateFunc done = null)
    {
        if (!m_single)
        {
            GameObject g = new GameObject(typeof(IWGameFullScreenEffect).Name);
            DontDestroyOnLoad(g);
            m_single = g.AddComponent<IWGameFullScreenEffect>();
            m_single.m_Effect = new GameObject("Effect");
            m_single.m_Effect.transform.parent = g.transform;
            m_single.m_Effect.SetActive(false);
        }
        m_single.Show(time, done);
    }

    void Show(float time, DelegateFunc done)
    {
        StopHolding();
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnBeginFullScreen);
        m_Effect.SetActive(true);

        if (time >= 0)
        {
            m_Holding = Hold(time, done);
            StartCoroutine(m_Holding);
        }
    }

    IEnumerator Hold(float time, DelegateFunc done)
    {
        yield return new WaitForSeconds(time);
        m_Holding = null;
        Hide();
        if (done != null)
            done();
    }

    void Hide()
    {
        IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnEndFullScreen);
        m_Effect.SetActive(false);
    }

    void StopHolding()
    {
        if (m_Holding != null)
        {
            StopCoroutine(m_Holding);
            m_Holding = null;
        }
    }

    void OnLevelWasLoaded(int level)
    {
        if (m_Effect.activeSelf)
        {
            StopHolding();
            Hide();
        }
    }
}
