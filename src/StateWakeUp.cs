/*
 * Plays the wake-up animation, then leaves the state machine and calls OnWokeUp with the sheep's
 * InputHandler.
 */
using UnityEngine;

public class StateWakeUp : MonoBehaviour, ISheepState
{
    public delegate void WokeUp(InputHandler target);

    public WokeUp OnWokeUp;

    private SheepStateMachine mStateMachine;
    private Animator mAnimator;

    public bool abortableByOtherState
    {
        // False, so ChangeState refuses, and destroys, any requested state until waking ends;
        // ForceState still switches.
        get { return false; }
    }

    public void EnterState(SheepStateMachine stateMachine)
    {
        mStateMachine = stateMachine;
        mAnimator = GetComponent<Animator>();
        mAnimator.Play(Animations.WakeUp.ToString());
    }

    void Update()
    {
        if (mAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            // The state is left first, so the callback may change to another state.
            WokeUp onWokeUp = OnWokeUp;
            // Fetched before LeaveState, whose ForceState destroys this component.
            InputHandler target = GetComponent<InputHandler>();
            mStateMachine.LeaveState(this);
            if (onWokeUp != null)
            {
                onWokeUp(target);
            }
        }
    }
}
