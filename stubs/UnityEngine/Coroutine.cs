// Stand-in for Unity's Coroutine: a running routine and the component that owns it.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal readonly MonoBehaviour mOwner;
        internal readonly IEnumerator mRoutine;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            mOwner = owner;
            mRoutine = routine;
        }
    }
}
