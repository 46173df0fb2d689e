using UnityEngine;

/// <summary>
/// One state of a touch object's MainFSM: entered, executed each frame and exited with its owner,
/// and handed the owner's touches while it is the current state.
/// </summary>
public class SCBaseState
{
    /// <summary>
    /// The touch object whose MainFSM runs this state, given before Enter.
    /// </summary>
    internal SCTouchObject m_Owner = null;

    public virtual void Enter(SCTouchObject target)
    {
    }

    public virtual void Execute(SCTouchObject target)
    {
    }

    public virtual void Exit(SCTouchObject target)
    {
    }

    /// <summary>
    /// Returns whether the moves of this touch are wanted.
    /// </summary>
    public virtual bool touchDown(Vector3 t)
    {
        return true;
    }

    /// <summary>
    /// Returns whether further moves are wanted.
    /// </summary>
    public virtual bool touchMove(Vector3 t)
    {
        return true;
    }

    public virtual void touchOver(Vector3 t)
    {
    }
}
