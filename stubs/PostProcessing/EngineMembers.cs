// Stand-in for Unity rendering members the post-processing renderers call that the engine stand-in
// (stubs/UnityEngine/Rendering) lacks: material keywords and property-id setters, and the texture
// format enums. They keep what is set; nothing draws. (They belong in the core Material when it has them.)
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear
    }

    public enum RenderTextureFormat
    {
        Default = 7,
        DefaultHDR = 9
    }

    public static class MaterialMembers
    {
        sealed class State
        {
            public readonly Dictionary<int, object> values = new Dictionary<int, object>();
            public readonly HashSet<string> keywords = new HashSet<string>();
        }

        static readonly ConditionalWeakTable<Material, State> states = new ConditionalWeakTable<Material, State>();

        extension(Material material)
        {
            public string[] shaderKeywords
            {
                get => new List<string>(states.GetOrCreateValue(material).keywords).ToArray();
                set
                {
                    HashSet<string> keywords = states.GetOrCreateValue(material).keywords;
                    keywords.Clear();
                    keywords.UnionWith(value ?? new string[0]);
                }
            }

            public void EnableKeyword(string keyword)
            {
                states.GetOrCreateValue(material).keywords.Add(keyword);
            }

            public bool IsKeywordEnabled(string keyword)
            {
                return states.GetOrCreateValue(material).keywords.Contains(keyword);
            }

            public void SetColor(int nameID, Color value)
            {
                states.GetOrCreateValue(material).values[nameID] = value;
            }

            public void SetVector(int nameID, Vector4 value)
            {
                states.GetOrCreateValue(material).values[nameID] = value;
            }

            public Vector4 GetVector(int nameID)
            {
                return states.GetOrCreateValue(material).values.TryGetValue(nameID, out object v) ? (Vector4)v : default(Vector4);
            }

            public void SetTexture(int nameID, Texture value)
            {
                states.GetOrCreateValue(material).values[nameID] = value;
            }
        }
    }
}
