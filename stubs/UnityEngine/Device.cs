// Stand-in for the Unity engine: Screen and SystemInfo (a desktop player on this machine).
using System;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Settable, default 1280x720; Unity's width and height are read-only and give the real
        /// resolution.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static int sleepTimeout { get; set; } = -2; // SleepTimeout.SystemSetting
    }

    public enum ScreenOrientation { LandscapeLeft = 3, AutoRotation = 5 }

    public static class SystemInfo
    {
        public static string deviceModel { get { return Environment.OSVersion.Platform + " " + Environment.MachineName; } }
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
        /// <summary>
        /// Fixed None; Unity reports the graphics API version.
        /// </summary>
        public static string graphicsDeviceVersion { get { return "None"; } }
    }
}
