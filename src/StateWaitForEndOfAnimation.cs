/*
 * Plays one animation on entering this sheep state, and leaves the state once that animation has
 * played through; its abort flag is settable.
 */
using UnityEngine;

public class StateWaitForEndOfAnimation : MonoBehaviour, ISheepState
{
    public ItemEnum sourceItem;
    public Animations animationToEnd;

    private SheepStateMachine mStateMachine;
    private Animator mAnimator;

    public bool abortableByOtherState { get; set; } = true;

    public void EnterState(SheepStateMachine stateMachine)
    {
        mStateMachine = stateMachine;
        mAnimator = GetComponent<Animator>();
        mAnimator.Play(animationToEnd.ToString());
    }

    void Update()
    {
        // normalizedTime reaches 1 after one full pass, and LeaveState does nothing if this is no
        // longer the current state.
        if (mAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            mStateMachine.LeaveState(this);
        }
    }
}
