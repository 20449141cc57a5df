// Stand-in for the Unity engine: UnityEngine.Resources (text assets from FrameLoop.Root/Resources;
// prefabs and other assets are not written, so a load of one finds nothing).
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static string Folder { get { return Path.Combine(FrameLoop.Root, "Resources"); } }

        public static Object Load(string path)
        {
            string file = FindFile(path);
            return file != null ? TextAsset.FromFile(file) : null;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_IsDone = true }; }

        // path is relative to the Resources folder, without the file's extension (any extension).
        static string FindFile(string path)
        {
            string full = Path.Combine(Folder, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string name = Path.GetFileName(full);
            foreach (string f in Directory.GetFiles(dir).OrderBy(x => x, StringComparer.Ordinal))
                if (string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }
    }
}
