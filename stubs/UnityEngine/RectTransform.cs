// Stand-in for Unity's UnityEngine.RectTransform: a Transform with a rectangle laid out by anchors.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal,
            Vertical
        }

        private Vector2 _anchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 _anchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 _pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform()
        {
        }

        private Vector2 _sizeDelta = new Vector2(100, 100);

        /// <summary>On a root canvas, the screen over its scaler's scale (Canvas.ScreenSize).</summary>
        public Vector2 sizeDelta
        {
            get { return Canvas.ScreenSize(this) ?? _sizeDelta; }
            // Only stores the value and notifies nothing; Unity also sends
            // OnRectTransformDimensionsChange to the object's components when the rect changes.
            set { _sizeDelta = value; }
        }

        public Vector2 anchorMin
        {
            get { return _anchorMin; }
            set { Vector2 a = anchoredPosition; _anchorMin = value; anchoredPosition = a; }
        }

        public Vector2 anchorMax
        {
            get { return _anchorMax; }
            set { Vector2 a = anchoredPosition; _anchorMax = value; anchoredPosition = a; }
        }

        public Vector2 pivot
        {
            get { return _pivot; }
            set { Vector2 a = anchoredPosition; _pivot = value; anchoredPosition = a; }
        }

        /// <summary>The pivot's position relative to the anchors (localPosition is kept as the truth).</summary>
        public Vector2 anchoredPosition
        {
            get { return (Vector2)localPosition - AnchorReference(); }
            set
            {
                Vector2 p = AnchorReference() + value;
                localPosition = new Vector3(p.x, p.y, localPosition.z);
            }
        }

        /// <summary>In local space: x, y = -pivot * size; size = sizeDelta plus the anchors' share of the parent.</summary>
        public Rect rect
        {
            get
            {
                Vector2 size = sizeDelta + Vector2.Scale(_anchorMax - _anchorMin, ParentSize());
                return new Rect(-_pivot.x * size.x, -_pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, _pivot); }
            set
            {
                Vector2 offset = value - offsetMin;
                sizeDelta -= offset;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - _pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - _pivot); }
            set
            {
                Vector2 offset = value - offsetMax;
                sizeDelta += offset;
                anchoredPosition += Vector2.Scale(offset, _pivot);
            }
        }

        /// <summary>Sets sizeDelta so the rect has this size along the axis.</summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 d = sizeDelta;
            Vector2 parentShare = Vector2.Scale(_anchorMax - _anchorMin, ParentSize());
            if (axis == Axis.Horizontal)
            {
                d.x = size - parentShare.x;
            }
            else
            {
                d.y = size - parentShare.y;
            }
            sizeDelta = d;
        }

        private Vector2 ParentSize()
        {
            return _parent is RectTransform p ? p.rect.size : Vector2.zero;
        }

        private Vector2 AnchorReference()
        {
            if (!(_parent is RectTransform p))
            {
                return Vector2.zero;
            }
            Rect r = p.rect;
            Vector2 a = _anchorMin + Vector2.Scale(_anchorMax - _anchorMin, _pivot);
            return r.position + Vector2.Scale(a, r.size);
        }
    }
}
