// Stand-in for Unity's Canvas, CanvasGroup, RenderMode and Camera: a root canvas is sized by the screen and its scaler (a canvas is drawn screen-space overlay).
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
        public Camera worldCamera;
        public RenderMode renderMode;

        /// <summary>The topmost canvas on t or above it (null when there is none).</summary>
        internal static Canvas Root(Transform t)
        {
            Canvas root = null;
            for (; t is not null; t = t.parent)
            {
                Canvas c = t.gameObject.GetComponent<Canvas>();
                if (c != null)
                {
                    root = c;
                }
            }
            return root;
        }

        /// <summary>The size of rt when it holds a root canvas not in world space: the screen over its scaler's scale.</summary>
        internal static Vector2? ScreenSize(RectTransform rt)
        {
            Canvas c = rt.gameObject.GetComponent<Canvas>();
            if (c == null || c.renderMode == RenderMode.WorldSpace || Root(rt) != c)
            {
                return null;
            }
            UI.CanvasScaler scaler = rt.gameObject.GetComponent<UI.CanvasScaler>();
            return new Vector2(Screen.width, Screen.height) / (scaler == null || !scaler.enabled ? 1f : scaler.Scale());
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public class Camera : Behaviour
    {
    }
}
