// Stand-in for Unity's Transform: position, scale and parent, no rotation.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> mChildren = new List<Transform>();
        Transform mParent;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        internal Transform()
        {
        }

        public Vector3 position
        {
            get => mParent == null ? localPosition : mParent.position + localPosition;
            set => localPosition = mParent == null ? value : value - mParent.position;
        }

        /// <summary>
        /// Setting it keeps the world position, as Unity does.
        /// </summary>
        public Transform parent
        {
            get => mParent;
            set
            {
                Vector3 world = position;
                mParent?.mChildren.Remove(this);
                mParent = value;
                mParent?.mChildren.Add(this);
                position = world;
            }
        }
    }
}
