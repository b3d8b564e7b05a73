/*
 * Copies the vignette model's settings into a material's shader properties and keywords.
 * IsSupported requires the model to be enabled and the context not interrupted. Render reads the
 * settings once, always sets the color, then branches on mode: classic mode sets the center, a
 * keyword and one packed settings vector, while masked mode sets the mask and opacity.
 */
namespace UnityEngine.PostProcessing
{
    public sealed class VignetteRenderer : ModelEffectRenderer<VignetteModel>
    {
        static class ShaderIds
        {
            /// <summary>
            /// Property names are turned into integer IDs once and kept in static fields for every
            /// Render call.
            /// </summary>
            internal static readonly int ColorId    = Shader.PropertyToID("_Vignette_Color");
            internal static readonly int CenterId   = Shader.PropertyToID("_Vignette_Center");
            internal static readonly int SettingsId = Shader.PropertyToID("_Vignette_Settings");
            internal static readonly int MaskId     = Shader.PropertyToID("_Vignette_Mask");
            internal static readonly int OpacityId  = Shader.PropertyToID("_Vignette_Opacity");
        }

        public override bool IsSupported
        {
            get
            {
                return model.enabled &&
                    !context.interrupted;
            }
        }

        public override void Render(Material material)
        {
            var settings = model.settings;
            material.SetColor(ShaderIds.ColorId, settings.color);

            if (settings.mode == VignetteModel.VignetteMode.Classic)
            {
                material.SetVector(ShaderIds.CenterId, settings.center);
                material.EnableKeyword("VIGNETTE_CLASSIC");

                // Precompute vignette coordinates
                var roundness = (1f - settings.roundness) * 6f + settings.roundness;

                // Packs intensity times 3, smoothness times 5, roundness mapped from 0..1 onto
                // 6..1 (0.5 gives 3.5), and the rounded flag as 1 or 0.
                material.SetVector(ShaderIds.SettingsId, new Vector4(
                        settings.intensity * 3f,
                        settings.smoothness * 5f,
                        roundness,
                        settings.rounded ? 1f : 0f
                    ));
            }
            else if (settings.mode == VignetteModel.VignetteMode.Masked)
            {
                // With no mask or zero opacity, this branch enables no keyword and sets no texture
                // or opacity.
                if (settings.mask != null && settings.opacity > 0f)
                {
                    material.EnableKeyword("VIGNETTE_MASKED");
                    material.SetTexture(ShaderIds.MaskId, settings.mask);
                    material.SetFloat(ShaderIds.OpacityId, settings.opacity);
                }
            }
        }
    }
}
