// Stand-in for Unity's rendering types (Renderer and its kinds, Material, Shader, Texture, Camera,
// Light, RenderSettings, Gizmos): nothing is drawn; they keep the values that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] materials = new Material[0];

        public bool enabled { get; set; } = true;

        /// <summary>Whether an enabled camera sees the renderer's position, set by the engine's frame after LateUpdate.</summary>
        public bool isVisible { get; internal set; }

        /// <summary>
        /// In this stub, material and sharedMaterial are the same object. Unity instead gives this
        /// renderer its own copy of the shared material the first time material is read.
        /// </summary>
        public Material material
        {
            get => materials.Length > 0 ? materials[0] : null;
            set => materials = new[] { value };
        }

        public Material sharedMaterial
        {
            get => material;
            set => material = value;
        }

        public Material[] sharedMaterials
        {
            get => (Material[])materials.Clone();
            set => materials = (Material[])value.Clone();
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class LineRenderer : Renderer
    {
        readonly List<Vector3> positions = new List<Vector3>();

        public int positionCount
        {
            get => positions.Count;
            set
            {
                while (positions.Count < value)
                {
                    positions.Add(Vector3.zero);
                }
                positions.RemoveRange(value, positions.Count - value);
            }
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<int, object> properties = new Dictionary<int, object>();
        readonly HashSet<string> keywords = new HashSet<string>();

        public string[] shaderKeywords
        {
            get => new List<string>(keywords).ToArray();
            set
            {
                keywords.Clear();
                keywords.UnionWith(value ?? new string[0]);
            }
        }

        public void EnableKeyword(string keyword)
        {
            keywords.Add(keyword);
        }

        public void SetColor(int nameID, Color value)
        {
            properties[nameID] = value;
        }

        public void SetVector(int nameID, Vector4 value)
        {
            properties[nameID] = value;
        }

        public void SetTexture(int nameID, Texture value)
        {
            properties[nameID] = value;
        }

        public Material(Shader shader)
        {
            name = shader?.name;
        }

        public void SetColor(string name, Color value)
        {
            properties[Shader.PropertyToID(name)] = value;
        }

        public void SetFloat(int nameID, float value)
        {
            properties[nameID] = value;
        }
    }

    public class Shader : Object
    {
        static readonly List<string> ids = new List<string>();

        public static int PropertyToID(string name)
        {
            if (!ids.Contains(name))
            {
                ids.Add(name);
            }
            return ids.IndexOf(name);
        }

        /// <summary>
        /// Always gives a new Shader with the asked name; Unity gives null when no shader has that
        /// name.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }

        public FilterMode filterMode { get; set; }

        public TextureWrapMode wrapMode { get; set; }

        public int anisoLevel { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixels(Color[] colors)
        {
            pixels = (Color[])colors.Clone();
        }

        /// <summary>
        /// Empty in this stub; Unity's Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }

    public enum TextureWrapMode
    {
        Clamp = 1
    }

    public enum FilterMode
    {
        Bilinear = 1
    }

    public enum RenderTextureFormat
    {
        Default = 7,
        DefaultHDR = 9
    }

    /// <summary>Unity's Resources: the game's art is not in the first commit, so a load gives a blank
    /// placeholder of the asked type, named by its path.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>
        /// Never gives null here, whereas Unity's Resources.Load gives null when no asset exists at
        /// the path.
        /// </summary>
        public static Object Load(string path, System.Type systemTypeInstance)
        {
            Object blank = systemTypeInstance == typeof(Texture2D) ? new Texture2D(1, 1) : systemTypeInstance == typeof(Material) ? new Material((Shader)null) : (Object)System.Activator.CreateInstance(systemTypeInstance, true);
            blank.name = path;
            return blank;
        }

        public static T GetBuiltinResource<T>(string path) where T : Object
        {
            return Load<T>(path);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public Color backgroundColor { get; set; }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float depth = local.z == 0f ? 1e-5f : local.z;
            return new Vector3(Screen.width / 2f + local.x * f / depth, Screen.height / 2f + local.y * f / depth, local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            var local = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    [System.Flags]
    public enum DepthTextureMode
    {
        Depth = 1
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color color)
        {
            return Hex(color.r) + Hex(color.g) + Hex(color.b);
        }

        static string Hex(float channel)
        {
            return ((byte)Mathf.Clamp(Mathf.RoundToInt(channel * 255f), 0, 255)).ToString("X2");
        }
    }

    public enum FogMode
    {
        Linear = 1,
        Exponential = 2,
        ExponentialSquared = 3
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }

        public static Color fogColor { get; set; }

        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;

        public static float fogDensity { get; set; }

        public static float fogStartDistance { get; set; }

        public static float fogEndDistance { get; set; } = 300f;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
