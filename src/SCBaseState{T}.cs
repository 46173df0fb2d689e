/// <summary>
/// A state whose owner is a T, reached through Target.
/// </summary>
public class SCBaseState<T> : SCBaseState where T : SCTouchObject
{
    public T Target
    {
        get
        {
            return m_Owner as T;
        }
    }
}
