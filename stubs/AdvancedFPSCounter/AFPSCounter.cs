// Stand-in for the Advanced FPS Counter asset (CodeStage.AdvancedFPSCounter): the counter component
// with its FPS data, which takes the render time the project's AFPSRenderRecorder measures, and the
// label anchors. Nothing is drawn.
using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
    public class AFPSCounter : MonoBehaviour
    {
        public static AFPSCounter Instance { get; private set; }

        public readonly FPSCounterData fpsCounter = new FPSCounterData();

        void Awake()
        {
            Instance = this;
        }
    }

    public class FPSCounterData
    {
        /// <summary>Takes the last camera render time, in milliseconds (nothing shows it here).</summary>
        public void AddRenderTime(float milliseconds)
        {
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
