// Stand-in for the Unity engine: rendering types (plain: they hold what is set and draw nothing).
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];

        public Material material
        {
            // This stub returns the stored material itself. In Unity, this getter hands back a
            // per-renderer copy of a shared material, so here a change to it shows on every
            // renderer that holds it.
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }
        public Material[] materials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
        public int renderQueue { get; set; }
    }

    public sealed class Shader : Object { }

    public class Texture : Object { }

    public sealed class Texture2D : Texture { }

    public class Font : Object { }

    public sealed class Camera : Behaviour
    {
        // the first enabled camera on an active object tagged "MainCamera"
        public static Camera main
        {
            get
            {
                foreach (GameObject go in FrameLoop.AllGameObjects())
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;

        // Perspective projection over the whole screen.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformDirection(position - transform.position);
            float halfH = p.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfW = halfH * Screen.width / Screen.height;
            return new Vector3((p.x / halfW + 1f) * 0.5f * Screen.width, (p.y / halfH + 1f) * 0.5f * Screen.height, p.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfH = position.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfW = halfH * Screen.width / Screen.height;
            Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * halfW, (position.y / Screen.height * 2f - 1f) * halfH, position.z);
            return transform.position + transform.rotation * local;
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)) - transform.position);
        }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3 }

    public sealed class LensFlare : Behaviour { }

    public sealed class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
    }

    public sealed class LightmapSettings : Object
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }

    public sealed class RenderSettings : Object
    {
        public static Color fogColor { get; set; }
        public static Material skybox { get; set; }
    }

    public sealed class GUITexture : Behaviour
    {
        public Color color { get; set; } = Color.gray;
        public Rect pixelInset { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// withChildren is ignored here and nothing is emitted; Unity also plays the child particle
        /// systems when it is true.
        /// </summary>
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop(bool withChildren) { isPlaying = false; }
    }
}
