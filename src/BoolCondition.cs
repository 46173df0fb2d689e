using System.Collections.Generic;

/// <summary>
/// Holds when the bool table has the key set to the given value; a key never set does not hold.
/// </summary>
public class BoolCondition : ITransactionCondition
{
    private string m_key;
    private bool m_value;

    public BoolCondition(string key, bool value)
    {
        m_key = key;
        m_value = value;
    }

    public bool check(Dictionary<string, int> intParams, Dictionary<string, bool> boolParams, Dictionary<string, long> longParams)
    {
        bool current;
        return boolParams.TryGetValue(m_key, out current) && current == m_value;
    }
}
