// Stand-in for Unity's GameObject: a named, activatable holder of components in the static scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActive = true;

        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            SceneRunner.sObjects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => mActive;

        public bool activeInHierarchy => mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Fills null serialized fields (strings "", arrays and lists empty, [Serializable] classes
        /// new), then Awake if active.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T component = (T)Attach(typeof(T));
            Fill(component);
            WakeUp();
            return component;
        }

        public T GetComponent<T>() => mComponents.OfType<T>().FirstOrDefault();

        /// <summary>
        /// In this stub neither value sends OnEnable or OnDisable, unlike Unity; activating only
        /// sends Awake to components not yet awoken.
        /// </summary>
        public void SetActive(bool value)
        {
            mActive = value;
            WakeUp();
        }

        internal Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            mComponents.Add(component);
            return component;
        }

        /// <summary>
        /// Awake for every component not yet awoken here and below, if active in the hierarchy.
        /// </summary>
        internal void WakeUp()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component component in mComponents.ToList())
            {
                if (!component.mAwoken && !component.mDestroyed)
                {
                    component.mAwoken = true;
                    SceneRunner.Send(component, "Awake");
                }
            }
            foreach (Transform child in transform.mChildren.ToList())
            {
                child.gameObject.WakeUp();
            }
        }

        static void Fill(Component component)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(kFields))
                {
                    Type t = field.FieldType;
                    if (field.GetValue(component) == null && !field.IsDefined(typeof(NonSerializedAttribute), false)
                        && (field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
                    {
                        field.SetValue(component, t == typeof(string) ? "" : t.IsArray ? Array.CreateInstance(t.GetElementType(), 0)
                            : (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) || IsSerializableClass(t) ? Activator.CreateInstance(t, true) : null);
                    }
                }
            }
        }
    }
}
