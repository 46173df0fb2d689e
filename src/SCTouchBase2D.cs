using UnityEngine;

/// <summary>
/// A 2D touch object: mouse button 0 going down over its enabled collider starts a touch on it,
/// which follows the button until it is released. Each touch object tests the point for itself,
/// so every one whose collider holds it gets the touch, not only the topmost.
/// </summary>
public class SCTouchBase2D : MonoBehaviour
{
    private SpriteRenderer m_SpriteRenderer = null;

    /// <summary>
    /// A touch began on this object and has not been released yet.
    /// </summary>
    private bool m_IsTouching = false;

    /// <summary>
    /// The last touch call of this touch returned true, so moves are still handed on.
    /// </summary>
    private bool m_IsMoving = false;

    public SpriteRenderer sprender
    {
        get
        {
            if (m_SpriteRenderer == null)
            {
                m_SpriteRenderer = GetComponent<SpriteRenderer>();
            }
            return m_SpriteRenderer;
        }
    }

    /// <summary>
    /// Is that screen point (pixels) over this object's enabled collider.
    /// </summary>
    public bool JudgeRayHitButton(Vector3 screenPoint)
    {
        Collider2D c = collider2D;
        if (c == null || !c.enabled)
        {
            return false;
        }
        return c.OverlapPoint(Camera.main.ScreenToWorldPoint(screenPoint));
    }

    /// <summary>
    /// Ends the touch now: no more moves, and no OnTouchOver when the button comes up.
    /// </summary>
    public void ReleaseTouchEvent()
    {
        m_IsTouching = false;
        m_IsMoving = false;
    }

    private void Update()
    {
        OnUpdate();
    }

    public virtual void OnUpdate()
    {
        if (m_IsTouching)
        {
            if (Input.GetMouseButton(0))
            {
                if (m_IsMoving)
                {
                    m_IsMoving = OnTouchMove(getTouchPoint());
                }
            }
            else
            {
                // Also ends a touch whose release came while this object was not updating.
                ReleaseTouchEvent();
                OnTouchOver(getTouchPoint());
            }
        }
        else if (Input.GetMouseButtonDown(0) && JudgeRayHitButton(Input.mousePosition))
        {
            m_IsTouching = true;
            m_IsMoving = OnTouchDown(getTouchPoint());
        }
    }

    /// <summary>
    /// The touch in world space, on the z = 0 plane of the sprites.
    /// </summary>
    private static Vector3 getTouchPoint()
    {
        Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        p.z = 0;
        return p;
    }

    /// <summary>
    /// Returns whether this touch wants the moves that follow.
    /// </summary>
    public virtual bool OnTouchDown(Vector3 T)
    {
        return true;
    }

    /// <summary>
    /// Returns whether this touch still wants moves.
    /// </summary>
    public virtual bool OnTouchMove(Vector3 T)
    {
        return true;
    }

    /// <summary>
    /// The touch was released; nothing to do here, subclasses override it.
    /// </summary>
    public virtual void OnTouchOver(Vector3 T)
    {
    }
}
