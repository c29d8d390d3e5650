// Stand-in for Unity's player loop (not a Unity class): the static scene, stepped frame by frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class SceneRunner
    {
        internal static readonly List<GameObject> sObjects = new List<GameObject>();
        internal static readonly List<Coroutine> sCoroutines = new List<Coroutine>();

        public static string PersistentDataPath { get; set; } =
            Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "SaveData");

        /// <summary>
        /// One frame: pending Starts, Updates, one step of each coroutine begun before this frame and
        /// not stopped, then the animators' time.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            List<Coroutine> coroutines = sCoroutines.ToList();
            foreach (Component component in Components())
            {
                if (component.mAwoken && !component.mStarted && component.IsRunning)
                {
                    component.mStarted = true;
                    Send(component, "Start");
                }
            }
            // Only Start and Update are sent; Unity's loop also sends FixedUpdate and LateUpdate,
            // which no script gets here.
            foreach (Component component in Components())
            {
                if (component.mStarted && component.IsRunning)
                {
                    Send(component, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines)
            {
                if (!sCoroutines.Contains(coroutine))
                {
                    continue;
                }
                // Whatever a coroutine yields, it is advanced once per frame in this stub, unlike
                // Unity, where yielding WaitForSeconds or another coroutine makes it wait.
                if (coroutine.mOwner.mDestroyed || (coroutine.mOwner.IsRunning && !coroutine.mRoutine.MoveNext()))
                {
                    sCoroutines.Remove(coroutine);
                }
            }
            foreach (Animator animator in Components().OfType<Animator>())
            {
                if (animator.IsRunning)
                {
                    animator.mTime += Time.deltaTime;
                }
            }
        }

        public static void SendApplicationPause(bool paused) => Broadcast("OnApplicationPause", paused);

        public static void SendApplicationQuit() => Broadcast("OnApplicationQuit");

        public static void Clear()
        {
            foreach (GameObject gameObject in sObjects.ToList())
            {
                Object.Destroy(gameObject);
            }
            sCoroutines.Clear();
            Time.timeScale = 1f;
        }

        static List<Component> Components() => sObjects.SelectMany(g => g.mComponents).ToList();

        static void Broadcast(string message, params object[] args)
        {
            foreach (Component component in Components())
            {
                if (component.mAwoken && component.IsRunning)
                {
                    Send(component, message, args);
                }
            }
        }

        /// <summary>
        /// Calls a script's message method, public or private, declared in its class or a base class.
        /// </summary>
        internal static void Send(Component component, string message, params object[] args)
        {
            Type[] types = args.Select(a => a.GetType()).ToArray();
            for (Type type = component.GetType(); component is MonoBehaviour && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, Object.kFields, null, types, null);
                if (method != null)
                {
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
            }
        }
    }
}
