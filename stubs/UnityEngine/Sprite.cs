// Stand-in for Unity's Sprite: a part of a texture and its size in world units.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Bounds bounds { get; private set; }

        /// <summary>
        /// The bounds are the rect's size over pixelsPerUnit, centred according to the pivot (0..1).
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
            Vector3 center = new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0f);
            return new Sprite { bounds = new Bounds(center, size) };
        }
    }
}
