/*
 * Each transition names its target state and holds a list of conditions. FiniteStateMachine.tick
 * calls check with its three parameter tables; check returns false at the first condition that
 * fails and true when all pass, including when none were added.
 */
using System.Collections.Generic;

/// <summary>
/// A transition to one state, taken when all of its conditions hold.
/// </summary>
public class FiniteStateTransaction<T>
{
    internal FiniteState<T> To { get; private set; }
    private List<ITransactionCondition> m_conditions = new List<ITransactionCondition>();

    internal FiniteStateTransaction(FiniteState<T> to)
    {
        To = to;
    }

    public void addCondition(ITransactionCondition condition)
    {
        m_conditions.Add(condition);
    }

    internal bool check(Dictionary<string, int> intParams, Dictionary<string, bool> boolParams, Dictionary<string, long> longParams)
    {
        foreach (ITransactionCondition condition in m_conditions)
        {
            if (!condition.check(intParams, boolParams, longParams))
                return false;
        }
        return true;
    }
}
