// Stand-in for the Unity engine: UnityEngine.Application (paths under FrameLoop.Root, a desktop player,
// level loading that clears the scene but for DontDestroyOnLoad objects, Quit).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // Level names by index, in the order they were first loaded (the scenes themselves are not written).
        static readonly List<string> s_Levels = new List<string>();
        static string s_PendingLevel;
        static AsyncOperation s_PendingOperation;

        public static string dataPath { get { return Path.Combine(FrameLoop.Root, "Data"); } }
        // the writable folders exist, as on a device
        public static string persistentDataPath { get { return Existing(Path.Combine(FrameLoop.Root, "Persistent")); } }
        public static string streamingAssetsPath { get { return Path.Combine(FrameLoop.Root, "StreamingAssets"); } }

        static string Existing(string path) { Directory.CreateDirectory(path); return path; }

        /// <summary>
        /// Always WindowsPlayer here, on any machine; Unity reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Settable here; read-only in Unity, which reports the real network state.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; } = string.Empty;

        public static void LoadLevel(string name) { s_PendingLevel = name; s_PendingOperation = null; }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            s_PendingOperation = new AsyncOperation();
            return s_PendingOperation;
        }

        // Called by the frame loop at the end of a frame.
        internal static void ProcessLevelLoad()
        {
            if (s_PendingLevel == null) return;
            if (s_PendingOperation != null && !s_PendingOperation.allowSceneActivation)
            {
                s_PendingOperation.m_Progress = 0.9f;
                return;
            }
            string name = s_PendingLevel;
            AsyncOperation op = s_PendingOperation;
            s_PendingLevel = null;
            s_PendingOperation = null;
            FrameLoop.ClearScene();
            // Any name gets an index by first load; Unity loads only scenes in the build, by their
            // build index.
            int index = s_Levels.IndexOf(name);
            if (index < 0) { s_Levels.Add(name); index = s_Levels.Count - 1; }
            loadedLevel = index;
            loadedLevelName = name;
            Time.LevelLoaded();
            if (op != null) op.m_IsDone = true;
            FrameLoop.BroadcastAll("OnLevelWasLoaded", index);
        }

        internal static void ResetLevel()
        {
            s_PendingLevel = null;
            s_PendingOperation = null;
            loadedLevel = 0;
            loadedLevelName = string.Empty;
        }

        public static void Quit() { FrameLoop.RequestQuit(); }
        /// <summary>
        /// Only logs it; Unity opens the URL in the browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        WP8Player = 20
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }
}
