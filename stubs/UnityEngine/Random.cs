// Stand-in for Unity's Random: uniform numbers from .NET's Random.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random sRandom = new System.Random();

        public static int Range(int min, int max) => sRandom.Next(min, max);

        public static float Range(float min, float max) => min + (float)sRandom.NextDouble() * (max - min);
    }
}
