// Stand-in for the Advanced FPS Counter asset (CodeStage.AdvancedFPSCounter): the counter component
// with its FPS data, which keeps the render time the project's AFPSRenderRecorder measures, and the
// label anchors. Nothing is drawn.
using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
    public class AFPSCounter : MonoBehaviour
    {
        public static AFPSCounter BAJBEGAPFPC { get; private set; }

        public readonly FPSCounterData fpsCounter = new FPSCounterData();

        void Awake()
        {
            BAJBEGAPFPC = this;
        }
    }

    public class FPSCounterData
    {
        /// <summary>The last camera render time handed in, in milliseconds.</summary>
        public float LastRenderTime { get; private set; }

        public void FBLADIMDJJP(float milliseconds)
        {
            LastRenderTime = milliseconds;
        }
    }
}

namespace CodeStage.AdvancedFPSCounter.Labels
{
    public enum LabelAnchor
    {
        UpperLeft,
        UpperRight,
        LowerLeft,
        LowerRight,
        UpperCenter,
        LowerCenter
    }
}
