// Stand-in for what a person's finger does on the UI (Player's pointer part): events through ExecuteEvents.
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    public static partial class Player
    {
        /// <summary>Down, up and click at the centre of go's rect.</summary>
        public static void Click(GameObject go)
        {
            Click(go, Centre(go));
        }

        public static void Click(GameObject go, Vector2 position)
        {
            PointerEventData data = Press(go, position);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
        }

        public static void PointerDown(GameObject go)
        {
            Press(go, Centre(go));
        }

        public static void PointerDown(GameObject go, Vector2 position)
        {
            Press(go, position);
        }

        public static void PointerUp(GameObject go)
        {
            PointerUp(go, Centre(go));
        }

        public static void PointerUp(GameObject go, Vector2 position)
        {
            ExecuteEvents.Execute(go, Data(go, position), ExecuteEvents.pointerUpHandler);
        }

        public static void PointerEnter(GameObject go)
        {
            PointerEnter(go, Centre(go));
        }

        public static void PointerEnter(GameObject go, Vector2 position)
        {
            ExecuteEvents.Execute(go, Data(go, position), ExecuteEvents.pointerEnterHandler);
        }

        public static void PointerExit(GameObject go)
        {
            PointerExit(go, Centre(go));
        }

        public static void PointerExit(GameObject go, Vector2 position)
        {
            ExecuteEvents.Execute(go, Data(go, position), ExecuteEvents.pointerExitHandler);
        }

        /// <summary>Down and begin drag at from, steps drag events of equal delta to to, end drag and up at to.</summary>
        public static void Drag(GameObject go, Vector2 from, Vector2 to, int steps)
        {
            PointerEventData data = Press(go, from);
            ExecuteEvents.Execute(go, data, ExecuteEvents.beginDragHandler);
            Vector2 step = (to - from) / Mathf.Max(steps, 1);
            for (int i = 1; i <= steps; i++)
            {
                data.delta = step;
                data.position = from + step * i;
                ExecuteEvents.Execute(go, data, ExecuteEvents.dragHandler);
            }
            data.delta = Vector2.zero;
            data.position = to;
            ExecuteEvents.Execute(go, data, ExecuteEvents.endDragHandler);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
        }

        /// <summary>The mesh the graphic's last rebuild made (null before its first).</summary>
        public static VertexHelper Mesh(Graphic graphic)
        {
            return graphic.mesh;
        }

        private static PointerEventData Press(GameObject go, Vector2 position)
        {
            PointerEventData data = Data(go, position);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
            return data;
        }

        private static PointerEventData Data(GameObject go, Vector2 position)
        {
            Camera cam = EventCamera(go);
            return new PointerEventData { position = position, pressPosition = position, pressEventCamera = cam, enterEventCamera = cam };
        }

        // The camera of go's canvas, as its raycaster gives it: none on an overlay canvas.
        private static Camera EventCamera(GameObject go)
        {
            Canvas c = Canvas.Root(go.transform);
            return c == null || c.renderMode == RenderMode.ScreenSpaceOverlay ? null : c.worldCamera;
        }

        // The screen point of the rect's centre, through the camera of go's canvas (on an overlay canvas, its world position).
        private static Vector2 Centre(GameObject go)
        {
            RectTransform rt = (RectTransform)go.transform;
            Rect r = rt.rect;
            Vector3 p = rt.TransformPoint(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0f));
            return RectTransformUtility.WorldToScreenPoint(EventCamera(go), p);
        }
    }
}
