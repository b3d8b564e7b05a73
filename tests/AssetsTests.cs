/*
 * Checks two post-processing renderers against the materials they write to. The vignette adds its
 * classic-mode keyword, adds none in masked mode, and reports itself unsupported once the context
 * is interrupted. The fog renderer leaves exactly one mode keyword on the fog material and stops
 * applying once scene fog is off.
 */
using CodeStage.AdvancedFPSCounter;
using CodeStage.AdvancedFPSCounter.Utils;
using TacticalAI;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.Rendering;
using Xunit;

public class AssetsTests : Stage
{
    [Fact]
    public void VignetteTakesItsModeKeywordWhileSupported()
    {
        var model = new VignetteModel { enabled = true };
        model.settings.intensity = 0.5f;
        model.settings.smoothness = 0.5f;
        model.settings.roundness = 0.5f;
        model.settings.rounded = true;
        var vignette = new VignetteRenderer { model = model, context = new PostProcessingContext() };
        // A material with a null shader is enough, since the test only reads its keywords.
        var classic = new Material((Shader)null);
        Assert.True(vignette.IsSupported);
        vignette.Render(classic);
        Assert.Equal(new[] { "VIGNETTE_CLASSIC" }, classic.shaderKeywords);

        model.settings.mode = VignetteModel.VignetteMode.Masked;
        var masked = new Material((Shader)null);
        vignette.Render(masked);
        Assert.Empty(masked.shaderKeywords);
        vignette.context.interrupted = true;
        Assert.False(vignette.IsSupported);
    }

    [Fact]
    public void FogTakesOneModeKeywordAndOnlyWhileTheSceneHasFog()
    {
        RenderSettings.fog = true;
        RenderSettings.fogMode = FogMode.Linear;
        var fog = new FogRenderer { model = new FogModel { enabled = true }, context = new PostProcessingContext { isGBufferAvailable = true } };
        Assert.True(fog.IsEnabledForView);
        fog.Render(new CommandBuffer());
        RenderSettings.fogMode = FogMode.ExponentialSquared;
        var buffer = new CommandBuffer();
        // Rendering again in exponential-squared mode must replace the linear keyword from the
        // first render, not add to it.
        fog.Render(buffer);
        RenderSettings.fog = false;
        Material material = fog.context.materialFactory.Get("Hidden/Post FX/Fog");
        Assert.Equal(new[] { "FOG_EXP2" }, material.shaderKeywords);
        Assert.False(fog.IsEnabledForView);
    }
}
