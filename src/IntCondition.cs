using System.Collections.Generic;
using CSLE;

/// <summary>
/// Holds when the int table's value for the key compares to the given value by op, a
/// CSLE.logictoken (1 is less_equal, 2 is more); a key never set does not hold.
/// </summary>
public class IntCondition : ITransactionCondition
{
    private string m_key;
    private logictoken m_op;
    private int m_value;

    public IntCondition(string key, int op, int value)
    {
        m_key = key;
        m_op = (logictoken)op;
        m_value = value;
    }

    public bool check(Dictionary<string, int> intParams, Dictionary<string, bool> boolParams, Dictionary<string, long> longParams)
    {
        int current;
        if (!intParams.TryGetValue(m_key, out current))
            return false;
        switch (m_op)
        {
            case logictoken.less:
                return current < m_value;
            case logictoken.less_equal:
                return current <= m_value;
            case logictoken.more:
                return current > m_value;
            case logictoken.more_equal:
                return current >= m_value;
            case logictoken.equal:
                return current == m_value;
            case logictoken.not_equal:
                return current != m_value;
            default:
                return false;
        }
    }
}
