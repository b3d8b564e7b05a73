// Stand-in for Unity's UI layout and text effects (HorizontalLayoutGroup, ContentSizeFitter, Shadow, Outline), written for this project.
namespace UnityEngine.UI
{
    public class HorizontalLayoutGroup : MonoBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset(0, 0, 0, 0);

        void Awake()
        {
            RectTransform.Attach(gameObject);
        }

        /// <summary>
        /// Positions no children here, whereas Unity's call sets the horizontal layout of the
        /// group's children.
        /// </summary>
        public void SetLayoutHorizontal()
        {
        }
    }

    public class ContentSizeFitter : MonoBehaviour
    {
        public enum FitMode
        {
            MinSize = 1,
            PreferredSize
        }

        public FitMode horizontalFit { get; set; }

        public FitMode verticalFit { get; set; }

        void Awake()
        {
            RectTransform.Attach(gameObject);
        }
    }

    public class Shadow : MonoBehaviour
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);

        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
    }

    public class Outline : Shadow
    {
    }
}
