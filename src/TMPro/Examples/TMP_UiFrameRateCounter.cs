/*
 * Builds a TextMeshPro UI label at runtime under this object, pins it to a chosen screen corner,
 * and every UpdateInterval seconds shows the average frames per second and milliseconds per frame,
 * colored by rate. Awake creates and places the label, Start opens the first timing interval, and
 * Update counts frames, re-anchors the label when AnchorPosition changes and rewrites the text
 * once an interval has elapsed.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class TMP_UiFrameRateCounter : MonoBehaviour
    {
        public enum ScreenCorner
        {
            TopLeft,
            BottomLeft,
            TopRight,
            BottomRight
        }

        /// <summary>
        /// Seconds per averaging interval; with 5 the first reading appears about five seconds
        /// after Start.
        /// </summary>
        public float UpdateInterval = 5.0f;

        public ScreenCorner AnchorPosition = ScreenCorner.TopRight;

        private float lastIntervalTime; // Start time of the current interval

        private int frameCount; // Frames drawn over the interval

        /// <summary>
        /// The leading color tag is prepended in Update, so the &lt;/color&gt; here closes it and
        /// only the FPS number is tinted.
        /// </summary>
        private const string FpsLabelFormat = "{0:2}</color> FPS \n{1:2} <#8080ff>MS"; // The display format.

        private string colorTag;

        private TextMeshProUGUI counterText;

        private RectTransform counterTransform;

        /// <summary>
        /// Holds the corner last applied, so Update redoes the layout only when the inspector value
        /// changes; it starts equal to the AnchorPosition default.
        /// </summary>
        private ScreenCorner lastAnchorPosition = ScreenCorner.TopRight;

        void Start()
        {
            // Reset values
            lastIntervalTime = Time.realtimeSinceStartup;
            frameCount = 0;
        }

        void Awake()
        {
            // When the component begins disabled, no label is created.
            if (!enabled)
                return;

            // Set target frame rate.
            Application.targetFrameRate = 120;

            // Create new GameObject with RectTransform and TextMeshPro components.
            GameObject go = new GameObject("Frame Counter");
            counterTransform = go.AddComponent<RectTransform>();
            // Passing false keeps the new RectTransform's local values, so it lays out relative to
            // this object's rect instead of preserving a world position.
            counterTransform.SetParent(transform, false);
            counterText = go.AddComponent<TextMeshProUGUI>();

            // Set TMP properties
            counterText.font = Resources.Load("Fonts & Materials/LiberationSans SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
            counterText.fontSharedMaterial = Resources.Load("Fonts & Materials/LiberationSans SDF - Overlay", typeof(Material)) as Material;
            counterText.enableWordWrapping = false;
            counterText.fontSize = 36;
            // With the overlay material this draws the counter on top of other geometry.
            counterText.isOverlay = true;

            // Set Counter position and pivot
            SetCounterPosition(AnchorPosition);

            lastAnchorPosition = AnchorPosition;
        }


        /// <summary>
        /// Each case puts both anchors on one point 1% in from the corner and sets the pivot to
        /// that corner, so the text grows inward; TopRight anchors at (0.99, 0.99) with pivot (1,
        /// 1), placing the text's top-right corner there.
        /// </summary>
        private void SetCounterPosition(ScreenCorner anchorPosition)
        {
            switch (anchorPosition)
            {
                case ScreenCorner.TopLeft:
                    counterText.alignment = TextAlignmentOptions.TopLeft;
                    counterTransform.pivot = new Vector2(0, 1);
                    counterTransform.anchorMin = new Vector2(0.01f, 0.99f);
                    counterTransform.anchorMax = new Vector2(0.01f, 0.99f);
                    counterTransform.anchoredPosition = new Vector2(0, 1);
                    break;

                case ScreenCorner.BottomLeft:
                    counterText.alignment = TextAlignmentOptions.BottomLeft;
                    counterTransform.pivot = new Vector2(0, 0);
                    counterTransform.anchorMin = new Vector2(0.01f, 0.01f);
                    counterTransform.anchorMax = new Vector2(0.01f, 0.01f);
                    counterTransform.anchoredPosition = new Vector2(0, 0);
                    break;

                case ScreenCorner.TopRight:
                    counterText.alignment = TextAlignmentOptions.TopRight;
                    counterTransform.pivot = new Vector2(1, 1);
                    counterTransform.anchorMin = new Vector2(0.99f, 0.99f);
                    counterTransform.anchorMax = new Vector2(0.99f, 0.99f);
                    counterTransform.anchoredPosition = new Vector2(1, 1);
                    break;

                case ScreenCorner.BottomRight:
                    counterText.alignment = TextAlignmentOptions.BottomRight;
                    counterTransform.pivot = new Vector2(1, 0);
                    counterTransform.anchorMin = new Vector2(0.99f, 0.01f);
                    counterTransform.anchorMax = new Vector2(0.99f, 0.01f);
                    counterTransform.anchoredPosition = new Vector2(1, 0);
                    break;
            }
        }


        void Update()
        {
            if (AnchorPosition != lastAnchorPosition)
            {
                SetCounterPosition(AnchorPosition);
            }

            // Stored every frame so a change is applied once and not repeated.
            lastAnchorPosition = AnchorPosition;

            // Collect all frames between updates
            frameCount++;

            // Real time since startup is not scaled by Time.timeScale, so slow motion does not
            // skew the rate.
            float a = Time.realtimeSinceStartup;

            // Update UI after reaching update interval
            if (a > lastIntervalTime + UpdateInterval)
            {
                // Example: 600 frames over 5.0 seconds gives 120 FPS, and 1000 / 120 gives about
                // 8.33 ms per frame.
                float b = frameCount / (a - lastIntervalTime);   // frames per second
                // Clamping the divisor keeps the milliseconds value finite even for a near-zero
                // rate.
                float c = 1000 / Mathf.Max(b, 0.00001f);

                // Below 10 FPS is red, 10 up to under 30 is yellow, and 30 or more is green; 25
                // FPS shows yellow.
                if (b < 10)
                {
                    colorTag = "<color=red>";
                }
                else if (b < 30)
                {
                    colorTag = "<color=yellow>";
                }
                else
                {
                    colorTag = "<color=green>";
                }

                counterText.SetText(colorTag + FpsLabelFormat, b, c);

                // Reset values
                frameCount = 0;
                // The next interval starts at this frame's time, so no time is lost between
                // intervals.
                lastIntervalTime = a;
            }
        }
    }
}
