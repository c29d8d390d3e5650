// Stand-in for Unity's Component: belongs to a GameObject and shares its name and transform.
namespace UnityEngine
{
    public class Component : Object
    {
        internal bool mAwoken;
        internal bool mStarted;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        internal bool IsRunning => !mDestroyed && gameObject.activeInHierarchy;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }
}
