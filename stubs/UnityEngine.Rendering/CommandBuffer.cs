// Stand-in for Unity's UnityEngine.Rendering command buffers: a CommandBuffer records the commands a
// renderer queues (as text lines, in order); nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum CameraEvent
    {
        AfterImageEffectsOpaque = 12
    }

    public enum BuiltinRenderTextureType
    {
        CameraTarget = 2
    }

    /// <summary>A render target given either as a built-in texture or as a shader property id.</summary>
    public struct RenderTargetIdentifier
    {
        readonly string text;

        RenderTargetIdentifier(string text)
        {
            this.text = text;
        }

        public static implicit operator RenderTargetIdentifier(BuiltinRenderTextureType type)
        {
            return new RenderTargetIdentifier(type.ToString());
        }

        public static implicit operator RenderTargetIdentifier(int nameID)
        {
            return new RenderTargetIdentifier("id " + nameID);
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class CommandBuffer
    {
        public readonly List<string> commands = new List<string>();

        public void GetTemporaryRT(int nameID, int width, int height, int depthBuffer, FilterMode filter, RenderTextureFormat format)
        {
            commands.Add($"GetTemporaryRT id {nameID} {width}x{height} depth {depthBuffer} {filter} {format}");
        }

        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest)
        {
            commands.Add($"Blit {source} -> {dest}");
        }

        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest, Material mat, int pass)
        {
            commands.Add($"Blit {source} -> {dest} {mat.name} pass {pass}");
        }

        public void ReleaseTemporaryRT(int nameID)
        {
            commands.Add($"ReleaseTemporaryRT id {nameID}");
        }
    }
}
