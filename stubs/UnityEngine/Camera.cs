// Stand-in for Unity's Camera: an orthographic camera that maps screen points into the world.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        /// <summary>
        /// x and y across the camera's part of the screen map to ±aspect * size and ±size around
        /// the camera's position; z is kept.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float width = rect.width * Screen.width;
            float height = rect.height * Screen.height;
            float x = ((position.x - rect.x * Screen.width) / width * 2f - 1f) * orthographicSize * width / height;
            float y = ((position.y - rect.y * Screen.height) / height * 2f - 1f) * orthographicSize;
            return new Vector3(transform.position.x + x, transform.position.y + y, position.z);
        }
    }
}
