using UnityEngine;

/// <summary>
/// A component with one instance: Single is the last one that has run Awake, null before.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    private static T m_single = null;
    public static T Single
    {
        get { return m_single; }
    }

    protected virtual void Awake()
    {
        m_single = this as T;
    }
}
