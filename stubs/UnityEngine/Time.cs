// Stand-in for the Unity engine: UnityEngine.Time, advanced by FrameLoop in simulated time.
namespace UnityEngine
{
    public static class Time
    {
        static float s_TimeScale = 1f;
        static float s_DeltaTime;
        static bool s_InFixed;

        public static float time { get; private set; }
        public static float deltaTime { get { return s_InFixed ? fixedDeltaTime : s_DeltaTime; } }
        public static float fixedTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value; } }

        internal static void BeginFrame(float frameTime)
        {
            frameCount++;
            // This value is simulated, summed from the frame times given; Unity reads the real
            // clock here, unaffected by timeScale.
            realtimeSinceStartup += frameTime;
            s_DeltaTime = frameTime * s_TimeScale;
            time += s_DeltaTime;
            timeSinceLevelLoad += s_DeltaTime;
        }
        internal static void BeginFixed() { fixedTime += fixedDeltaTime; s_InFixed = true; }
        internal static void EndFixed() { s_InFixed = false; }
        internal static void LevelLoaded() { timeSinceLevelLoad = 0f; }

        internal static void Reset()
        {
            time = 0f; s_DeltaTime = 0f; fixedTime = 0f;
            realtimeSinceStartup = 0f; timeSinceLevelLoad = 0f; frameCount = 0; s_TimeScale = 1f;
            fixedDeltaTime = 0.02f; s_InFixed = false;
        }
    }
}
