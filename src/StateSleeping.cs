using UnityEngine;

public class StateSleeping : MonoBehaviour, ISheepState
{
    private SheepStateMachine mStateMachine;

    public bool abortableByOtherState
    {
        get { return true; }
    }

    public void EnterState(SheepStateMachine stateMachine)
    {
        mStateMachine = stateMachine;
        GetComponent<Animator>().Play(Animations.Sleep.ToString());
    }

    /// <summary>
    /// The sheep starts waking at once; wokeUp runs when the wake-up animation has ended.
    /// </summary>
    public void WakeUpWhenReady(StateWakeUp.WokeUp wokeUp)
    {
        StateWakeUp stateWakeUp = gameObject.AddComponent<StateWakeUp>();
        stateWakeUp.OnWokeUp = wokeUp;
        mStateMachine.ForceState(stateWakeUp);
    }
}
