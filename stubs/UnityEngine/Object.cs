// Stand-in for Unity's Object: names, destroyed-means-null comparison, scene search, Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal const BindingFlags kFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal bool mDestroyed;

        public virtual string name { get; set; } = "";

        public static bool operator ==(Object x, Object y) => IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y);

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object obj) => !IsNull(obj);

        static bool IsNull(Object obj) => ReferenceEquals(obj, null) || obj.mDestroyed;

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => SceneRunner.sObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.mComponents).OfType<T>().ToArray();

        /// <summary>
        /// Acts at once. A GameObject takes its components and children with it, and its awoken
        /// scripts get OnDestroy. Null is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return;
            }
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.mChildren.ToList())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component component in gameObject.mComponents)
                {
                    if (component.mAwoken)
                    {
                        SceneRunner.Send(component, "OnDestroy");
                    }
                    component.mDestroyed = true;
                }
                gameObject.transform.parent = null;
                gameObject.transform.mDestroyed = true;
                SceneRunner.sObjects.Remove(gameObject);
            }
            else if (obj is Component component)
            {
                // A component destroyed on its own is only taken off its GameObject and gets no
                // OnDestroy in this stub, unlike Unity, which calls OnDestroy on a script that has
                // been awoken.
                component.gameObject.mComponents.Remove(component);
            }
            obj.mDestroyed = true;
        }

        /// <summary>
        /// Copies the GameObject (of a component too) with its children and components, field by
        /// field; the copy of a component is that component in the copied GameObject.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // A null original makes Copy throw a NullReferenceException in this stub, unlike
            // Unity's Instantiate, which throws an ArgumentException.
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, map);
            copy.name += "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, typeof(Component), map);
                }
            }
            copy.WakeUp();
            return (T)map[original];
        }

        internal static bool IsSerializableClass(Type type)
        {
            return type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
                && type.Assembly != typeof(object).Assembly;
        }

        static void CopyFields(object from, object to, Type stop, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != stop; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(kFields))
                {
                    field.SetValue(to, CopyValue(field.GetValue(from), map));
                }
            }
        }

        /// <summary>
        /// References into the copied hierarchy go to the copy; arrays, lists and [Serializable]
        /// classes are copied too, the rest is shared.
        /// </summary>
        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
            }
            if (value is IList list)
            {
                IList copy = list is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(list.GetType(), list);
                for (int i = 0; i < copy.Count; i++)
                {
                    copy[i] = CopyValue(copy[i], map);
                }
                return copy;
            }
            if (value != null && IsSerializableClass(value.GetType()))
            {
                object copy = RuntimeHelpers.GetUninitializedObject(value.GetType());
                CopyFields(value, copy, typeof(object), map);
                return copy;
            }
            return value;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { layer = source.layer, mActive = source.mActive };
            copy.transform.parent = parent;
            copy.transform.localPosition = parent == null ? source.transform.position : source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.mComponents)
            {
                map[component] = copy.Attach(component.GetType());
            }
            foreach (Transform child in source.transform.mChildren)
            {
                Copy(child.gameObject, copy.transform, map);
            }
            return copy;
        }
    }
}
