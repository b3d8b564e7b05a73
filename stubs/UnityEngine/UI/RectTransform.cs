// Stand-in for Unity's RectTransform (the Transform of UI objects), written for this project.
using System.Linq;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        Vector2 min = new Vector2(0.5f, 0.5f);
        Vector2 max = new Vector2(0.5f, 0.5f);
        Vector2 pivotPoint = new Vector2(0.5f, 0.5f);

        internal RectTransform()
        {
        }

        /// <summary>
        /// Unity's Axis also has Vertical (1); only Horizontal is defined here, so
        /// SetSizeWithCurrentAnchors sets y for any other value.
        /// </summary>
        public enum Axis
        {
            Horizontal
        }

        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public Vector2 anchorMin
        {
            get => min;
            set => KeepAnchored(() => min = value);
        }

        public Vector2 anchorMax
        {
            get => max;
            set => KeepAnchored(() => max = value);
        }

        public Vector2 pivot
        {
            get => pivotPoint;
            set => KeepAnchored(() => pivotPoint = value);
        }

        /// <summary>The pivot's offset from the anchor point in the parent; it moves localPosition.</summary>
        public Vector2 anchoredPosition
        {
            get
            {
                Vector2 r = AnchorReference();
                return new Vector2(localPosition.x - r.x, localPosition.y - r.y);
            }
            set
            {
                Vector2 r = AnchorReference();
                localPosition = new Vector3(value.x + r.x, value.y + r.y, localPosition.z);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 parentSize = ParentSize();
            Vector2 d = sizeDelta;
            if (axis == Axis.Horizontal)
            {
                d.x = size - parentSize.x * (max.x - min.x);
            }
            else
            {
                d.y = size - parentSize.y * (max.y - min.y);
            }
            sizeDelta = d;
        }

        void KeepAnchored(System.Action change)
        {
            Vector2 kept = anchoredPosition;
            change();
            anchoredPosition = kept;
        }

        Vector2 Size()
        {
            Vector2 p = ParentSize();
            return new Vector2(p.x * (max.x - min.x) + sizeDelta.x, p.y * (max.y - min.y) + sizeDelta.y);
        }

        Vector2 ParentSize()
        {
            var p = parent as RectTransform;
            return p == null ? Vector2.zero : p.Size();
        }

        Vector2 AnchorReference()
        {
            var p = parent as RectTransform;
            if (p == null)
            {
                return Vector2.zero;
            }
            Vector2 size = p.Size();
            float x = min.x + (max.x - min.x) * pivotPoint.x - p.pivotPoint.x;
            float y = min.y + (max.y - min.y) * pivotPoint.y - p.pivotPoint.y;
            return new Vector2(x * size.x, y * size.y);
        }

        /// <summary>Gives the GameObject a RectTransform in place of its plain Transform, as Unity does
        /// when a UI component is added: same parent, sibling slot, children and local values.</summary>
        internal static RectTransform Attach(GameObject go)
        {
            if (go.transform is RectTransform existing)
            {
                return existing;
            }
            Transform old = go.transform;
            var rt = new RectTransform();
            rt.AttachTo(go);
            rt.localPosition = old.localPosition;
            rt.localRotation = old.localRotation;
            rt.localScale = old.localScale;
            Transform parent = old.parent;
            if (parent != null)
            {
                int index = parent.children.IndexOf(old);
                rt.SetParent(parent, false);
                rt.SetSiblingIndex(index);
            }
            go.transform = rt;
            go.components[go.components.IndexOf(old)] = rt;
            old.SetParent(null, false);
            foreach (Transform child in old.children.ToList())
            {
                child.SetParent(rt, false);
            }
            old.destroyed = true;
            return rt;
        }
    }
}
