// Stand-in for Unity's UnityEngine.Rendering command buffers: a renderer queues its commands into a
// CommandBuffer; nothing is drawn.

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

    /// <summary>A command buffer: nothing is drawn here, so its commands are dropped.</summary>
    public class CommandBuffer
    {
        public void GetTemporaryRT(int nameID, int width, int height, int depthBuffer, FilterMode filter, RenderTextureFormat format)
        {
        }

        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest)
        {
        }

        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest, Material mat, int pass)
        {
        }

        public void ReleaseTemporaryRT(int nameID)
        {
        }
    }
}
