// Stand-in for Unity's Behaviour: the base of script and camera components.
namespace UnityEngine
{
    public class Behaviour : Component
    {
    }
}
