using UnityEngine;

/// <summary>
/// On the main camera: the size of the visible world, from the orthographic camera.
/// </summary>
public class IWCamera : MonoBehaviour
{
    public static IWCamera Instance { get; private set; }

    Camera m_Camera;

    void Awake()
    {
        Instance = this;
        m_Camera = GetComponent<Camera>();
    }

    public float HalfHeight
    {
        get { return m_Camera.orthographicSize; }
    }

    public float HalfWidth
    {
        get { return HalfHeight * m_Camera.aspect; }
    }

    public float Width
    {
        get { return 2 * HalfWidth; }
    }
}
