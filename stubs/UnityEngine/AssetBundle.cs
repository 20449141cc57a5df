// Stand-in for the Unity engine: UnityEngine.AssetBundle as the stand-in's own plain container: a file
// whose mainAsset is a TextAsset of the file's text.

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
            return new AssetBundleCreateRequest { m_IsDone = true };
        }

        // the container holds one asset: a load by any name finds it
        public Object[] LoadAll() { return new Object[] { m_MainAsset }; }
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects && m_MainAsset != null) m_MainAsset.m_Destroyed = true;
            m_Destroyed = true;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation { }
}
