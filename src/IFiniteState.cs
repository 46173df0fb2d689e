/// <summary>
/// Hooks for FiniteStateMachine&lt;T&gt;: a processor given the current state, an executor with
/// onInit and execute, and a change listener given the old and new states.
/// </summary>
public interface IFiniteStatesProcesser<T>
{
    void process(FiniteStateMachine<T> stateMachine, FiniteState<T> currentState, T hoster, long now, int duration);
}

public interface IFiniteStateExecutor<T>
{
    void execute(FiniteStateMachine<T> stateMachine, T hoster, long now, int duration);
    void onInit(FiniteStateMachine<T> stateMachine, T hoster, long now, int duration);
}

public interface IOnFiniteStateChangeProcesser<T>
{
    void onChange(FiniteStateMachine<T> stateMachine, T hoster, FiniteState<T> oldState, FiniteState<T> newState);
}
