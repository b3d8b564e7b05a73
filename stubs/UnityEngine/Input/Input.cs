// Stand-in for Unity's Input (keys, mouse, touches, axes): this process has no device, so nothing is
// pressed or touched unless the host or a test sets it here, as a touch or key would.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A = 1,
        C,
        D,
        G,
        L,
        P,
        Q,
        R,
        S,
        W,
        Alpha1,
        Alpha2,
        Alpha3,
        Space,
        Tab,
        Escape,
        Home,
        End,
        UpArrow,
        DownArrow,
        LeftShift,
        Mouse0,
        Mouse1
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended = 3
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }

        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        /// <summary>The axis values that the host sets (a device would).</summary>
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        /// <summary>The keys and mouse buttons that the host holds down.</summary>
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static int touchCount => 0;

        public static Touch GetTouch(int index)
        {
            throw new System.ArgumentException("Index out of bounds.");
        }

        public static float GetAxis(string axisName)
        {
            return Axes.TryGetValue(axisName, out float v) ? v : 0f;
        }

        public static bool GetKey(KeyCode key)
        {
            return Held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        public static bool GetMouseButton(int button)
        {
            return Held.Contains(button == 0 ? KeyCode.Mouse0 : KeyCode.Mouse1);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }
    }
}
