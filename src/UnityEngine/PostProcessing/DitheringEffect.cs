/*
 * Binds one of 64 noise textures to a material for dithering, changing texture and offset each
 * frame. Render steps a wrapping index, loads the textures on first use and sets a shader keyword,
 * the texture and a scale-and-offset vector.
 */
using System;
using UnityEngine.Assertions;

namespace UnityEngine.PostProcessing
{
    public sealed class DitheringEffect : ModelEffectRenderer<DitheringModel>
    {
        int m_textureIndex;
        const int k_textureCount = 64;
        static class ShaderIds
        {
            internal static readonly int DitherTexId  = Shader.PropertyToID("_DitheringTex");
            internal static readonly int DitherCoordsId  = Shader.PropertyToID("_DitheringCoords");
        }
        Texture2D[] m_NoiseTextures;

        public override bool IsSupported
        {
            get
            {
                return model.enabled && !context.interrupted;
            }
        }

        public override void Release()
        {
            m_NoiseTextures = null;
        }

        public override void Render(Material material)
        {
            // The index moves before use, so the first frame takes texture 1, and after 63 it
            // wraps to 0.
            if (++m_textureIndex >= k_textureCount) m_textureIndex = 0;

            var offset = new Vector2(UnityEngine.Random.value, UnityEngine.Random.value);

            // Textures load lazily here, and load again after Release clears the array.
            if (m_NoiseTextures == null)
                InitNoiseTextures();

            var tex = m_NoiseTextures[m_textureIndex];
            material.EnableKeyword("DITHERING");
            material.SetTexture(ShaderIds.DitherTexId, tex);
            // xy gives how many times the texture repeats across the screen: a 1920x1080 target
            // with a 64x64 texture gives 30 and 16.875; zw holds the random offset.
            material.SetVector(ShaderIds.DitherCoordsId,
                    new Vector4((float)context.width / (float)tex.width, (float)context.height / (float)tex.height, offset.x, offset.y));
        }

        void InitNoiseTextures()
        {
            m_NoiseTextures = new Texture2D[k_textureCount];
            for (int i = 0; i < k_textureCount; i++)
                m_NoiseTextures[i] = Resources.Load<Texture2D>("Bluenoise64/LDR_LLL1_" + i);
        }

    }
}
