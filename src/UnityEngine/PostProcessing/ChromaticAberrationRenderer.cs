/*
 * Enables a chromatic aberration pass on a supplied material, passing a scaled intensity and a
 * spectrum lookup texture. The pass applies only when the model is enabled, its intensity is
 * positive and the context is not interrupted. If the settings give no spectral texture, Render
 * builds a three-texel red, green and blue lookup once and reuses it until Release.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace UnityEngine.PostProcessing
{
    public sealed class ChromaticAberrationRenderer : ModelEffectRenderer<ChromaticAberrationModel>
    {
        private static class ShaderIds
        {
            internal static readonly int AmountId;

            internal static readonly int SpectrumId;

            static ShaderIds()
            {
                AmountId = Shader.PropertyToID("_ChromaticAberration_Amount");
                SpectrumId = Shader.PropertyToID("_ChromaticAberration_Spectrum");
            }
        }
        /// <summary>
        /// Fallback lookup, built on first need; null before that and after Release.
        /// </summary>
        private Texture2D spectrumTexture;

        public override bool IsSupported
        {
            get
            {
                bool result;
                // Zero or negative intensity counts as unsupported, so the pass is skipped.
                if (model.enabled && model.settings.intensity > 0f)
                {
                    result = !context.interrupted;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        public override void Render(Material material)
        {
            ChromaticAberrationModel.Settings settings = model.settings;
            Texture2D spectralTexture = settings.spectralTexture;
            if (spectralTexture == null)
            {
                if (spectrumTexture == null)
                {
                    ChromaticAberrationRenderer owner = this;
                    // A 3x1 texture with no mipmaps; bilinear filtering with clamp blends across
                    // its three texels.
                    Texture2D texture = new Texture2D(3, 1, TextureFormat.RGB24, false);
                    texture.name = "Chromatic Aberration Spectrum Lookup";
                    texture.filterMode = FilterMode.Bilinear;
                    texture.wrapMode = TextureWrapMode.Clamp;
                    texture.anisoLevel = 0;
                    texture.hideFlags = HideFlags.DontSave;
                    owner.spectrumTexture = texture;
                    // SetPixels fills left to right, so red is the left texel and blue the right;
                    // Apply uploads them.
                    Color[] colors = new Color[3] { Color.red, Color.green, Color.blue };
                    spectrumTexture.SetPixels(colors);
                    spectrumTexture.Apply();
                }
                spectralTexture = spectrumTexture;
            }
            material.EnableKeyword("CHROMATIC_ABERRATION");
            // Intensity is scaled by 0.03, so 1 becomes 0.03 and 0.5 becomes 0.015.
            material.SetFloat(ChromaticAberrationRenderer.ShaderIds.AmountId, settings.intensity * 0.03f);
            material.SetTexture(ChromaticAberrationRenderer.ShaderIds.SpectrumId, spectralTexture);
        }

        public override void Release()
        {
            ColorSpaceState.Destroy(spectrumTexture);
            // Clearing the field makes the next Render build a new lookup rather than
            // reuse the released one.
            spectrumTexture = null;
        }
    }
}
