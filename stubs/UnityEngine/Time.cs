// Stand-in for Unity's Time: frame time, set by SceneRunner.Step, and the time scale.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; set; }
        public static float timeScale { get; set; } = 1f;
    }
}
