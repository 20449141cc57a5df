// Stand-in for the Unity engine: UnityEngine.Debug (writes to the console with the level).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static void Write(string level, object message)
        {
            Console.WriteLine("[" + level + "] " + (message != null ? message.ToString() : "Null"));
        }

        public static void Log(object message) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogException(Exception exception) { Write("Exception", exception); }
    }
}
