// Stand-in for Unity's Renderer: holds a material (nothing is drawn).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material;
    }
}
