// Stand-in for Unity's Application: always playing; the save folder comes from SceneRunner.
namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying => true;
        public static string persistentDataPath => SceneRunner.PersistentDataPath;
    }
}
