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
    public void VignettePacksItsModelIntoTheMaterial()
    {
        var model = new VignetteModel { enabled = true };
        model.settings.intensity = 0.5f;
        model.settings.smoothness = 0.5f;
        model.settings.roundness = 0.5f;
        model.settings.rounded = true;
        var vignette = new VignetteRenderer { model = model, context = new PostProcessingContext() };
        var classic = new Material((Shader)null);
        Assert.True(vignette.IsSupported);
        vignette.Render(classic);
        Vector4 v = classic.GetVector(Shader.PropertyToID("_Vignette_Settings"));
        Assert.Equal((1.5f, 2.5f, 3.5f, 1f), (v.x, v.y, v.z, v.w));
        Assert.Equal(new[] { "VIGNETTE_CLASSIC" }, classic.shaderKeywords);

        model.settings.mode = VignetteModel.VignetteMode.Masked;
        var masked = new Material((Shader)null);
        vignette.Render(masked);
        Assert.Empty(masked.shaderKeywords);
        vignette.context.interrupted = true;
        Assert.False(vignette.IsSupported);
    }

    [Fact]
    public void FogCopiesTheSceneAndBlitsWithOneModeKeyword()
    {
        RenderSettings.fog = true;
        RenderSettings.fogMode = FogMode.Linear;
        var fog = new FogRenderer { model = new FogModel { enabled = true }, context = new PostProcessingContext { isGBufferAvailable = true } };
        Assert.True(fog.IsEnabledForView);
        fog.Render(new CommandBuffer());
        RenderSettings.fogMode = FogMode.ExponentialSquared;
        var buffer = new CommandBuffer();
        fog.Render(buffer);
        RenderSettings.fog = false;
        Material material = fog.context.materialFactory.Get("Hidden/Post FX/Fog");
        Assert.Equal(new[] { "FOG_EXP2" }, material.shaderKeywords);
        Assert.Equal(4, buffer.commands.Count);
        Assert.StartsWith("Blit CameraTarget -> id", buffer.commands[1]);
        Assert.EndsWith("-> CameraTarget PostFX - Hidden/Post FX/Fog pass 1", buffer.commands[2]);
        Assert.False(fog.IsEnabledForView);
    }

    [Fact]
    public void PlayerTargetIsOnTheBotsEnemyListWhileActive()
    {
        var controller = new GameObject("AI").AddComponent<ControllerScript>();
        var bot = new GameObject("Bot").AddComponent<TargetScript>();
        controller.AddTarget(2, bot.transform, bot);
        var player = new GameObject("Player").AddComponent<AITargetUpdater>();
        player.MyTargetScript = player.gameObject.AddComponent<TargetScript>();
        player.MyTargetScript.myTeamID = 1;
        player.Active();
        Assert.Equal(new[] { player.MyTargetScript }, bot.enemies);
        player.Deactive();
        Assert.Empty(bot.enemies);
    }
}
