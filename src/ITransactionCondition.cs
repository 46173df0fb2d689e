/*
 * Predicate that checks maps of named int, bool and long parameters.
 */
using System.Collections.Generic;

public interface ITransactionCondition
{
    bool check(Dictionary<string, int> intParams, Dictionary<string, bool> boolParams, Dictionary<string, long> longParams);
}
