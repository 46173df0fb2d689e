using UnityEngine;

/// <summary>
/// A snapshot of a transform: its world position and rotation and its local scale, which
/// ValueTo writes back.
/// </summary>
public class SCTransform
{
    private Vector3 m_Position;
    private Quaternion m_Rotation;
    private Vector3 m_Scale;

    public SCTransform(Transform t)
    {
        m_Position = t.position;
        m_Rotation = t.rotation;
        m_Scale = t.localScale;
    }

    /// <summary>
    /// The world position it was taken at.
    /// </summary>
    public Vector3 Position
    {
        get
        {
            return m_Position;
        }
    }

    public void ValueTo(Transform t)
    {
        t.position = m_Position;
        t.rotation = m_Rotation;
        t.localScale = m_Scale;
    }
}
