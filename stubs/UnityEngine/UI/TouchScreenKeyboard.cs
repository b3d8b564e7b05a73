// Stand-in for Unity's TouchScreenKeyboard (no keyboard appears; the host may finish it), written for this project.
namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
        {
            return new TouchScreenKeyboard { text = text };
        }

        public string text { get; set; }

        public bool done { get; internal set; }

        public bool wasCanceled { get; internal set; }
    }

    public enum TouchScreenKeyboardType
    {
        Default
    }
}
