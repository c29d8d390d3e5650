/// <summary>
/// A state that is entered through EnterState with its machine. It exposes an abortableByOtherState
/// flag.
/// </summary>
public interface ISheepState
{
    bool abortableByOtherState { get; }

    void EnterState(SheepStateMachine stateMachine);
}
