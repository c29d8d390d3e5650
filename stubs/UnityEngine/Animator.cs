// Stand-in for Unity's Animator: plays one named state at a time; every state lasts one second.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal string mState;
        internal float mTime;

        public void Play(string stateName)
        {
            mState = stateName;
            mTime = 0f;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(mState, mTime);
    }
}
