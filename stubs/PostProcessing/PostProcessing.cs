// Stand-in for Unity's post-processing stack (v1, UnityEngine.PostProcessing): the model and renderer
// bases the project's effects derive from, the context they read, the material factory and the
// models of the effects whose settings live in the stack. Nothing drives or draws them here.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public abstract class PostProcessingModel
    {
        public bool enabled;

        public virtual void ResetToDefaults()
        {
        }
    }

    /// <summary>What a renderer reads of the camera it renders for.</summary>
    public class PostProcessingContext
    {
        public bool interrupted;
        public bool isHdr;
        public bool isGBufferAvailable;
        public readonly MaterialFactory materialFactory = new MaterialFactory();

        public int width => Screen.width;

        public int height => Screen.height;
    }

    /// <summary>Hands out one material per shader name, made on first use.</summary>
    public class MaterialFactory
    {
        readonly Dictionary<string, Material> materials = new Dictionary<string, Material>();

        public Material Get(string shaderName)
        {
            if (!materials.TryGetValue(shaderName, out Material material))
            {
                material = new Material(Shader.Find(shaderName)) { name = "PostFX - " + shaderName, hideFlags = HideFlags.DontSave };
                materials[shaderName] = material;
            }
            return material;
        }
    }

    public static class ColorSpaceState
    {
        public static bool isLinearColorSpace { get; set; }

        public static void Destroy(Object obj)
        {
            Object.Destroy(obj);
        }
    }

    public abstract class PostProcessingComponent<T> where T : PostProcessingModel
    {
        public PostProcessingContext context;
        public T model;
    }

    /// <summary>An effect that sets its values on the shared uber material.</summary>
    public abstract class ModelEffectRenderer<T> : PostProcessingComponent<T> where T : PostProcessingModel
    {
        public abstract bool IsSupported { get; }

        public abstract void Render(Material material);

        public virtual void Release()
        {
        }
    }

    /// <summary>An effect that queues its own passes on a camera command buffer.</summary>
    public abstract class PostProcessEffectRenderer<T> : PostProcessingComponent<T> where T : PostProcessingModel
    {
        public abstract bool IsEnabledForView { get; }

        public abstract string GetEffectName();

        public abstract CameraEvent GetEventBeforeImageEffects();

        public abstract DepthTextureMode GetRequiredDepthMode();

        public abstract void Render(CommandBuffer commandBuffer);
    }

    [Serializable]
    public class VignetteModel : PostProcessingModel
    {
        public enum VignetteMode
        {
            Classic,
            Masked
        }

        [Serializable]
        public struct Settings
        {
            public VignetteMode mode;
            public Color color;
            public Vector2 center;
            public float intensity;
            public float smoothness;
            public float roundness;
            public bool rounded;
            public Texture mask;
            public float opacity;
        }

        public Settings settings;
    }

    [Serializable]
    public class DitheringModel : PostProcessingModel
    {
    }

    [Serializable]
    public class ChromaticAberrationModel : PostProcessingModel
    {
        [Serializable]
        public struct Settings
        {
            public Texture2D spectralTexture;
            public float intensity;
        }

        public Settings settings;
    }
}
