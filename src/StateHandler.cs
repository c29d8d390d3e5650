using UnityEngine;

public class StateHandler : MonoBehaviour
{
    public enum State
    {
        Loading,
        Game,
    }

    private State mState = State.Loading;

    /// <summary>
    /// Subscribes in Start, not Awake: the scene makes this object before the SaveGameManager,
    /// and this Start runs before the SaveGameManager's Start, which loads.
    /// </summary>
    void Start()
    {
        GlobalGameObjects.SaveGameManager.OnFinishedLoading += OnFinishedLoading;
    }

    private void OnFinishedLoading()
    {
        mState = State.Game;
    }

    public State GetState()
    {
        return mState;
    }
}
