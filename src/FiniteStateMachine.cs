using System.Collections.Generic;

/// <summary>
/// A state machine over a hoster of type T. Each tick runs the processer, takes the first
/// transition of the current state whose conditions all hold, then runs the current executor.
/// </summary>
public class FiniteStateMachine<T>
{
    private IFiniteStatesProcesser<T> m_processer;
    // May be null: changes are then not reported.
    private IOnFiniteStateChangeProcesser<T> m_onChange;
    private FiniteState<T> m_current;

    // The three tables the transition conditions read.
    private Dictionary<string, int> m_intParams = new Dictionary<string, int>();
    private Dictionary<string, bool> m_boolParams = new Dictionary<string, bool>();
    private Dictionary<string, long> m_longParams = new Dictionary<string, long>();

    public FiniteStateMachine(IFiniteStatesProcesser<T> processer, IOnFiniteStateChangeProcesser<T> onChange)
    {
        m_processer = processer;
        m_onChange = onChange;
    }

    public FiniteState<T> addState(int typeId)
    {
        return new FiniteState<T>(typeId);
    }

    /// <summary>
    /// The default state is current until the first transition is taken.
    /// </summary>
    public void setDefaultState(FiniteState<T> state)
    {
        m_current = state;
    }

    /// <summary>
    /// Transitions of one state are tried in the order they were added.
    /// </summary>
    public FiniteStateTransaction<T> addTranscation(FiniteState<T> from, FiniteState<T> to)
    {
        FiniteStateTransaction<T> transaction = new FiniteStateTransaction<T>(to);
        from.Transactions.Add(transaction);
        return transaction;
    }

    public void setBoolean(string key, bool value)
    {
        m_boolParams[key] = value;
    }

    public void setInteger(string key, int value)
    {
        m_intParams[key] = value;
    }

    public void setLong(string key, long value)
    {
        m_longParams[key] = value;
    }

    public void tick(T hoster, long now, int duration)
    {
        m_processer.process(this, m_current, hoster, now, duration);

        foreach (FiniteStateTransaction<T> transaction in m_current.Transactions)
        {
            if (transaction.check(m_intParams, m_boolParams, m_longParams))
            {
                FiniteState<T> oldState = m_current;
                m_current = transaction.To;
                if (m_onChange != null)
                    m_onChange.onChange(this, hoster, oldState, m_current);
                m_current.Executor.onInit(this, hoster, now, duration);
                break;
            }
        }

        m_current.Executor.execute(this, hoster, now, duration);
    }
}
