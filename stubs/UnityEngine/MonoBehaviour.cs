// Stand-in for Unity's MonoBehaviour: a script component that can run and stop coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield now, then one step each frame (SceneRunner.Step),
        /// whatever it yields.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            if (routine.MoveNext())
            {
                SceneRunner.sCoroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            SceneRunner.sCoroutines.Remove(routine);
        }
    }
}
