// Stand-in for Unity's TouchScreenKeyboard (no keyboard appears; the host may finish it), written for this project.
namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
        {
            return Current = new TouchScreenKeyboard { text = text };
        }

        /// <summary>The keyboard on screen, which the host types into; null when none is open.</summary>
        public static TouchScreenKeyboard Current { get; private set; }

        /// <summary>The keyboard's Done key, or its back key (canceled): the keyboard closes.</summary>
        public void Close(bool canceled)
        {
            done = !canceled;
            wasCanceled = canceled;
            Current = null;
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
