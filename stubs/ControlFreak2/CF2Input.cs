// Stand-in for Control Freak 2 (ControlFreak2), the touch-controls asset: CF2Input reads the axes that the
// on-screen stick, look pad and fire button would set; the host or a test sets them with SetAxis, as a
// touch would (a pressed button reads 1).
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name)
        {
            return axes.TryGetValue(name, out float value) ? value : 0f;
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }
    }

    public class SuperTouchZone : MonoBehaviour
    {
    }
}
