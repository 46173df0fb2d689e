using UnityEngine;

/// <summary>
/// A touch object run by a state machine: each frame its touch update, then the current state's
/// Execute; its touches go to the current state.
/// </summary>
public class SCTouchObject : SCTouchBase2D
{
    /// <summary>
    /// A state of a touch object of type T.
    /// </summary>
    public class BaseState<T> : SCBaseState<T> where T : SCTouchObject
    {
    }

    /// <summary>
    /// A state with no behaviour of its own.
    /// </summary>
    public class BaseState : SCBaseState
    {
    }

    /// <summary>
    /// The state machine of one touch object: one current state or none.
    /// </summary>
    public class StateMachine
    {
        private readonly SCTouchObject m_Owner;
        private SCBaseState m_Current = null;

        public StateMachine(SCTouchObject owner)
        {
            m_Owner = owner;
        }

        public SCBaseState CurrentState()
        {
            return m_Current;
        }

        /// <summary>
        /// Exits the current state, then gives the new one (or none) its owner and enters it.
        /// </summary>
        public void ChangeState(SCBaseState state)
        {
            SCBaseState old = m_Current;
            // Set first, so a change made inside Enter is the one that stays.
            m_Current = state;
            if (old != null)
            {
                old.Exit(m_Owner);
            }
            if (state != null)
            {
                state.m_Owner = m_Owner;
                state.Enter(m_Owner);
            }
        }
    }

    private StateMachine m_MainFSM = null;

    public StateMachine MainFSM
    {
        get
        {
            // Made on first use, which may come before Awake.
            if (m_MainFSM == null)
            {
                m_MainFSM = new StateMachine(this);
            }
            return m_MainFSM;
        }
    }

    public Transform Self
    {
        get
        {
            return transform;
        }
    }

    public Vector3 Position
    {
        get
        {
            return transform.position;
        }
        set
        {
            transform.position = value;
        }
    }

    public Vector3 Scale
    {
        get
        {
            return transform.localScale;
        }
        set
        {
            transform.localScale = value;
        }
    }

    public Collider2D SCollider2D
    {
        get
        {
            return collider2D;
        }
    }

    /// <summary>
    /// Subclasses extend it and call base.
    /// </summary>
    protected virtual void Awake()
    {
    }

    /// <summary>
    /// Subclasses extend it and call base.
    /// </summary>
    protected virtual void Start()
    {
    }

    /// <summary>
    /// Hides SCTouchBase2D's Update, as the player loop runs only this one.
    /// </summary>
    private void Update()
    {
        OnUpdate();
        SCBaseState state = MainFSM.CurrentState();
        if (state != null)
        {
            state.Execute(this);
        }
    }

    private void OnDrawGizmos()
    {
        OnDrawing();
    }

    /// <summary>
    /// Gizmos of the object; subclasses draw theirs here.
    /// </summary>
    protected virtual void OnDrawing()
    {
    }

    public override bool OnTouchDown(Vector3 T)
    {
        SCBaseState state = MainFSM.CurrentState();
        return state != null ? state.touchDown(T) : base.OnTouchDown(T);
    }

    public override bool OnTouchMove(Vector3 T)
    {
        SCBaseState state = MainFSM.CurrentState();
        return state != null ? state.touchMove(T) : base.OnTouchMove(T);
    }

    public override void OnTouchOver(Vector3 T)
    {
        SCBaseState state = MainFSM.CurrentState();
        if (state != null)
        {
            state.touchOver(T);
        }
    }

    /// <summary>
    /// Moves to p in x and y, keeping its own z.
    /// </summary>
    public void setPosition2D(Vector3 p)
    {
        transform.position = new Vector3(p.x, p.y, transform.position.z);
    }

    /// <summary>
    /// Moves by t of the way to p in x and y, keeping its own z.
    /// </summary>
    public void LerpPosition2D(Vector3 p, float t)
    {
        Vector3 pos = transform.position;
        p.z = pos.z;
        transform.position = Vector3.Lerp(pos, p, t);
    }

    /// <summary>
    /// Moves by t of the way to p and returns the new position.
    /// </summary>
    public Vector3 LerpPosition(Vector3 p, float t)
    {
        Vector3 pos = Vector3.Lerp(transform.position, p, t);
        transform.position = pos;
        return pos;
    }

    /// <summary>
    /// Distance to p in x and y.
    /// </summary>
    public float Distance2D(Vector3 p)
    {
        Vector3 pos = transform.position;
        return Vector2.Distance(new Vector2(pos.x, pos.y), new Vector2(p.x, p.y));
    }

    /// <summary>
    /// Turns `right` towards p in the x-y plane; a point at its own position leaves it as it is.
    /// </summary>
    public void LookAt2D(Vector3 p)
    {
        Vector3 d = p - transform.position;
        d.z = 0;
        if (d.sqrMagnitude > 0)
        {
            transform.right = d.normalized;
        }
    }

    /// <summary>
    /// Turns its collider off, so it takes no more touches.
    /// </summary>
    public void CloseTouchEvent()
    {
        SCollider2D.enabled = false;
    }
}
