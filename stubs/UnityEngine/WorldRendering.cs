// Stand-in for UnityEngine's rendering objects: Renderer (MeshRenderer, SkinnedMeshRenderer, TrailRenderer),
// Projector, Material, Shader, Texture, Texture2D, RenderTexture, Font, Graphics, GL, RenderSettings, FogMode and
// QualitySettings. Nothing is drawn: materials keep their properties by name, renderers keep their materials
// (renderer.material gives the renderer its own copy, as Unity does) and report bounds from the mesh and transform,
// textures keep their pixels, and the quality, fog and skybox settings are kept for the game to read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public bool isSupported { get { return true; } }

        // The stand-in's shaders all use the geometry queue.
        public int renderQueue { get { return 2000; } }
    }

    public class Material : Object
    {
        // Object.Instantiate copies fields one by one (the tables by reference); a copy, which has another instance
        // id, makes its own tables before first use.
        int ownerId;
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        int m_RenderQueue = -1;

        // A blank material, as a placeholder asset loaded from Resources is.
        public Material() { ownerId = GetInstanceID(); }

        public Material(Shader shader) : this() { this.shader = shader; }

        public Material(Material source) : this()
        {
            source.Own();
            name = source.name;
            shader = source.shader;
            floats = new Dictionary<string, float>(source.floats);
            colors = new Dictionary<string, Color>(source.colors);
            vectors = new Dictionary<string, Vector4>(source.vectors);
            textures = new Dictionary<string, Texture>(source.textures);
            m_RenderQueue = source.m_RenderQueue;
        }

        void Own()
        {
            if (ownerId == GetInstanceID()) return;
            ownerId = GetInstanceID();
            floats = new Dictionary<string, float>(floats);
            colors = new Dictionary<string, Color>(colors);
            vectors = new Dictionary<string, Vector4>(vectors);
            textures = new Dictionary<string, Texture>(textures);
        }

        public Shader shader { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public Texture mainTexture
        {
            get
            {
                Own();
                Texture value;
                return textures.TryGetValue("_MainTex", out value) ? value : null;
            }
            set { Own(); textures["_MainTex"] = value; }
        }

        // -1 means the shader's queue; the stand-in's shaders all use the geometry queue (2000).
        public int renderQueue
        {
            get { return m_RenderQueue >= 0 ? m_RenderQueue : 2000; }
            set { m_RenderQueue = value; }
        }

        public void SetFloat(string name, float value) { Own(); floats[name] = value; }

        public void SetColor(string name, Color value) { Own(); colors[name] = value; }

        public Color GetColor(string name)
        {
            Own();
            Color value;
            return colors.TryGetValue(name, out value) ? value : new Color(0f, 0f, 0f, 0f);
        }

        public void SetVector(string name, Vector4 value) { Own(); vectors[name] = value; }

        // Selects the material for GL drawing, which draws nothing here.
        public bool SetPass(int pass) { return true; }
    }

    public abstract class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        // A blank 1×1 texture, as a placeholder asset loaded from Resources is.
        public Texture2D() : this(1, 1) { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }

        // Uploads to the GPU in Unity; the pixels are already where they are read from here.
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
    }

    public class Font : Object
    {
    }

    public static class Graphics
    {
        // Post effects copy the source image to the destination; images are not kept, so there is nothing to copy.
        public static void Blit(Texture source, RenderTexture dest) { }

        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    // Immediate-mode drawing, which draws nothing.
    public static class GL
    {
        public const int LINES = 1;

        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadPixelMatrix(float left, float right, float bottom, float top) { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Vertex(Vector3 v) { }
        public static void Vertex3(float x, float y, float z) { }
    }

    public class Renderer : Component
    {
        // Which materials are the renderer's own copies. A renderer copied by Instantiate (another instance id)
        // shares its materials with the original until it makes its own.
        Material[] m_Materials = new Material[0];
        bool[] instanced = new bool[0];
        int ownerId;

        public Renderer() { ownerId = GetInstanceID(); }

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                Material[] own = m_Materials.Length > 0 ? (Material[])m_Materials.Clone() : new Material[1];
                bool[] ownInstanced = m_Materials.Length > 0 ? (bool[])instanced.Clone() : new bool[1];
                own[0] = value;
                ownInstanced[0] = false;
                m_Materials = own;
                instanced = ownInstanced;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set
            {
                m_Materials = value != null ? (Material[])value.Clone() : new Material[0];
                instanced = new bool[m_Materials.Length];
            }
        }

        // The renderer's own copies of its materials, made on first read ("<name> (Instance)").
        public Material material
        {
            get { return materials.Length > 0 ? m_Materials[0] : null; }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            get
            {
                Material[] own = (Material[])m_Materials.Clone();
                bool[] ownInstanced = ownerId == GetInstanceID() ? (bool[])instanced.Clone() : new bool[own.Length];
                ownerId = GetInstanceID();
                for (int i = 0; i < own.Length; i++)
                {
                    if (ownInstanced[i] || own[i] == null) continue;
                    Material copy = new Material(own[i]);
                    copy.name = own[i].name + " (Instance)";
                    own[i] = copy;
                    ownInstanced[i] = true;
                }
                m_Materials = own;
                instanced = ownInstanced;
                return (Material[])own.Clone();
            }
        }

        // The world box of the mesh drawn (zero size at the position when there is none).
        public Bounds bounds
        {
            get
            {
                Mesh mesh = RenderedMesh();
                if (mesh == null) return new Bounds(transform.position, Vector3.zero);
                return Collider.WorldBox(transform, mesh.bounds);
            }
        }

        internal virtual Mesh RenderedMesh()
        {
            MeshFilter filter = GetComponent<MeshFilter>();
            return filter != null ? filter.sharedMesh : null;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }

        internal override Mesh RenderedMesh() { return sharedMesh; }
    }

    public class TrailRenderer : Renderer
    {
    }

    public class Projector : Behaviour
    {
        public Material material { get; set; }
    }

    public enum FogMode
    {
        Linear = 1,
        ExponentialSquared = 3
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; } = 0f;
        public static float fogEndDistance { get; set; } = 300f;
    }

    // The project's quality levels, lowest first.
    public static class QualitySettings
    {
        static int level = 2;

        public static string[] names { get { return new string[] { "RallerixLowest", "RallerixLow", "RallerixNormal", "RallerixUltra" }; } }

        public static int GetQualityLevel() { return level; }

        public static void SetQualityLevel(int index) { level = Mathf.Clamp(index, 0, names.Length - 1); }

        public static int vSyncCount { get; set; } = 1;
    }
}
