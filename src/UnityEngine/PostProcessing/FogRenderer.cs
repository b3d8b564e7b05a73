/*
 * Applies the scene's fog as a post-process pass. Each render copies the camera target into a
 * temporary texture, then blits it back through a fog material whose color, density, distances and
 * mode keyword come from RenderSettings. The pass is hooked after opaque image effects and asks
 * for a depth texture. It is active only when the model is enabled, fog is on, a G-buffer exists
 * and the context is not interrupted.
 */
using UnityEngine.Rendering;

namespace UnityEngine.PostProcessing
{
    public sealed class FogRenderer : PostProcessEffectRenderer<FogModel>
    {
        const string ShaderName = "Hidden/Post FX/Fog";
        public override void Render(UnityEngine.Rendering.CommandBuffer commandBuffer)
        {
            FogModel.Settings settings = model.settings;
            Material material = context.materialFactory.Get(ShaderName);
            // Clears the keywords so a mode keyword left over from an earlier frame cannot stay
            // enabled. If fogMode matches none of the cases below, no keyword is set.
            material.shaderKeywords = null;
            // In linear color space the color is converted first, so the shader blends it in the
            // same space as the frame.
            Color fogColor = ColorSpaceState.isLinearColorSpace
                ? RenderSettings.fogColor.linear
                : RenderSettings.fogColor;
            material.SetColor(FogRenderer.ShaderIds.FogColorId, fogColor);
            material.SetFloat(FogRenderer.ShaderIds.FogDensityId, RenderSettings.fogDensity);
            material.SetFloat(FogRenderer.ShaderIds.FogStartId, RenderSettings.fogStartDistance);
            material.SetFloat(FogRenderer.ShaderIds.FogEndId, RenderSettings.fogEndDistance);
            switch (RenderSettings.fogMode)
            {
                case FogMode.Linear:
                    material.EnableKeyword("FOG_LINEAR");
                    break;
                case FogMode.Exponential:
                    material.EnableKeyword("FOG_EXP");
                    break;
                case FogMode.ExponentialSquared:
                    material.EnableKeyword("FOG_EXP2");
                    break;
            }
            RenderTextureFormat format = context.isHdr
                ? RenderTextureFormat.DefaultHDR
                : RenderTextureFormat.Default;
            // Same size as the context, with a 24-bit depth buffer and an HDR format when the
            // context is HDR.
            commandBuffer.GetTemporaryRT(FogRenderer.ShaderIds.TempRtId, context.width, context.height, 24, FilterMode.Bilinear, format);
            // The camera target is copied out first so the fog pass reads the copy rather than the
            // texture it is writing to.
            commandBuffer.Blit(BuiltinRenderTextureType.CameraTarget, FogRenderer.ShaderIds.TempRtId);
            // Shader pass 1 leaves the skybox unfogged and pass 0 fogs everything.
            commandBuffer.Blit(FogRenderer.ShaderIds.TempRtId, BuiltinRenderTextureType.CameraTarget, material, settings.excludeSkybox ? 1 : 0);
            commandBuffer.ReleaseTemporaryRT(FogRenderer.ShaderIds.TempRtId);
        }
        public override UnityEngine.Rendering.CameraEvent GetEventBeforeImageEffects()
        {
            return UnityEngine.Rendering.CameraEvent.AfterImageEffectsOpaque;
        }
        public override DepthTextureMode GetRequiredDepthMode()
        {
            return DepthTextureMode.Depth;
        }
        public override bool IsEnabledForView => model.enabled && context.isGBufferAvailable && RenderSettings.fog && !context.interrupted;
        /// <summary>
        /// Property IDs are resolved once, so each render skips string lookups.
        /// </summary>
        static class ShaderIds
        {
            internal static readonly int FogColorId = Shader.PropertyToID("_FogColor");
            internal static readonly int FogDensityId = Shader.PropertyToID("_Density");
            internal static readonly int FogStartId = Shader.PropertyToID("_Start");
            internal static readonly int FogEndId = Shader.PropertyToID("_End");
            internal static readonly int TempRtId = Shader.PropertyToID("_TempRT");
        }
        public override string GetEffectName()
        {
            return "Fog";
        }
    }
}
