/// <summary>
/// One broadcast: its ID and the parameters the sender gave, handed to every listener.
/// </summary>
public class IWGameEvent
{
    public IWGameEvent(int id, object[] parameters)
    {
        ID = id;
        m_Parameters = parameters;
    }

    public int ID { get; private set; }

    object[] m_Parameters;

    /// <summary>
    /// The i-th parameter of the broadcast, cast to T.
    /// </summary>
    public T GetParameter<T>(int i)
    {
        return (T)m_Parameters[i];
    }
}
