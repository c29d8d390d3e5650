// Stand-in for Unity's AnimatorStateInfo: the playing state's name and time (1 = one full pass).
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string mName;

        internal AnimatorStateInfo(string name, float normalizedTime)
        {
            mName = name;
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; }

        public bool IsName(string name) => name == mName;
    }
}
