using UnityEngine;

public class SheepStateMachine : MonoBehaviour
{
    private ISheepState mCurrentState;

    public ISheepState GetCurrentState()
    {
        return mCurrentState;
    }

    /// <summary>
    /// Changes to state (null: idle); the state left is destroyed.
    /// </summary>
    public void ForceState(ISheepState state)
    {
        ISheepState previousState = mCurrentState;
        mCurrentState = state;
        if (previousState != null)
        {
            Destroy((Object)previousState);
        }
        if (state != null)
        {
            state.EnterState(this);
        }
    }

    /// <summary>
    /// A change asked for by a plan: refused while the current state can't be aborted, and the
    /// refused state is destroyed.
    /// </summary>
    public void ChangeState(ISheepState state)
    {
        if (mCurrentState != null && !mCurrentState.abortableByOtherState)
        {
            Destroy((Object)state);
            return;
        }
        ForceState(state);
    }

    public void LeaveState(ISheepState state)
    {
        if (mCurrentState == state)
        {
            ForceState(null);
        }
    }
}
