using System.Collections.Generic;

/// <summary>
/// One state of a FiniteStateMachine: its type id, its executor and the transitions out of it.
/// </summary>
public class FiniteState<T>
{
    public int TypeId { get; private set; }
    internal IFiniteStateExecutor<T> Executor { get; private set; }

    // Filled by FiniteStateMachine.addTranscation, in the order added.
    internal List<FiniteStateTransaction<T>> Transactions = new List<FiniteStateTransaction<T>>();

    internal FiniteState(int typeId)
    {
        TypeId = typeId;
    }

    public void setStateExecutor(IFiniteStateExecutor<T> executor)
    {
        Executor = executor;
    }
}
