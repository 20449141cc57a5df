// Stand-in for the Unity engine: UnityEngine.Random (real pseudo-random numbers).
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random s_Random = new System.Random();

        public static float value { get { return (float)s_Random.NextDouble(); } }
        // float version: min and max both inclusive.
        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
        // int version: max exclusive; min when max <= min.
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
    }
}
