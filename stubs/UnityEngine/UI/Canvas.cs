// Stand-in for Unity's Canvas and CanvasGroup, written for this project.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        void Awake()
        {
            RectTransform.Attach(gameObject);
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;

        public bool blocksRaycasts { get; set; } = true;
    }
}
