// Stand-in for Unity's Sprite and Font assets and the Text wrap modes, written for this project.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Rect rect { get; internal set; }

        /// <summary>Border sizes: x left, y bottom, z right, w top.</summary>
        public Vector4 border { get; internal set; }
    }

    public class Font : Object
    {
    }

    public enum HorizontalWrapMode
    {
        Wrap,
        Overflow
    }

    public enum VerticalWrapMode
    {
        Truncate,
        Overflow
    }
}
