// Stand-in for Unity's Mesh: vertices, triangles and their bounds (nothing is drawn).
using System;

namespace UnityEngine
{
    public class Mesh : Object
    {
        Vector3[] mVertices = new Vector3[0];

        /// <summary>
        /// Here this is a plain field that checks no indices against the vertices, unlike Unity's
        /// triangles setter.
        /// </summary>
        public int[] triangles = new int[0];
        public Bounds bounds;

        public Vector3[] vertices
        {
            get => mVertices;
            set
            {
                mVertices = value;
                RecalculateBounds();
            }
        }

        public void RecalculateBounds()
        {
            if (mVertices.Length == 0)
            {
                bounds = new Bounds();
                return;
            }
            Vector3 min = mVertices[0];
            Vector3 max = mVertices[0];
            foreach (Vector3 v in mVertices)
            {
                min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
                max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
            }
            bounds = new Bounds((min + max) * 0.5f, max - min);
        }
    }
}
