// Stand-in for the Unity engine: UnityEngine.AssetBundle as the stand-in's own plain container: a file
// whose mainAsset is a TextAsset holding the file's text and bytes.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        TextAsset m_MainAsset;

        internal static AssetBundle FromBytes(string name, byte[] bytes)
        {
            if (bytes == null) return null;
            AssetBundle b = new AssetBundle();
            b.name = name;
            b.m_MainAsset = new TextAsset(name, bytes);
            return b;
        }

        public Object mainAsset { get { return m_MainAsset; } }

        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
        {
            AssetBundleCreateRequest r = new AssetBundleCreateRequest();
            r.m_AssetBundle = FromBytes(string.Empty, binary);
            r.m_IsDone = true;
            return r;
        }
        public static AssetBundle CreateFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            return FromBytes(Path.GetFileNameWithoutExtension(path), File.ReadAllBytes(path));
        }
        public static AssetBundle LoadFromFile(string path) { return CreateFromFile(path); }

        // the container holds one asset: a load by any name finds it
        public Object Load(string name) { return m_MainAsset; }
        public Object LoadAsset(string name) { return m_MainAsset; }
        public Object[] LoadAll() { return new Object[] { m_MainAsset }; }
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects && m_MainAsset != null) m_MainAsset.m_Destroyed = true;
            m_Destroyed = true;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_AssetBundle;
        public AssetBundle assetBundle { get { return m_AssetBundle; } }
    }
}
