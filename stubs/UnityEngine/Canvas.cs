// Stand-in for Unity's Canvas, CanvasGroup, RenderMode and Camera: a root canvas is sized by the screen and its scaler; a Screen Space - Camera one stands before its camera (orthographic).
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
        public float planeDistance = 100f;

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

        /// <summary>A root Screen Space - Camera canvas on t stands planeDistance before its camera, turned as it, and fills its view.</summary>
        internal static void Drive(Transform t)
        {
            Canvas c = t.gameObject.GetComponent<Canvas>();
            if (c == null || c.renderMode != RenderMode.ScreenSpaceCamera || c.worldCamera == null || Root(t) != c)
            {
                return;
            }
            Transform cam = c.worldCamera.transform;
            float scale = 2f * c.worldCamera.orthographicSize / ((RectTransform)t).rect.height;
            t.position = cam.position + cam.rotation * new Vector3(0f, 0f, c.planeDistance);
            t.rotation = cam.rotation;
            Vector3 s = Vector3.one * scale;
            t.localScale = t.parent is null ? s : Transform.Divide(s, t.parent.lossyScale);
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    /// <summary>Projects orthographically over the whole screen: orthographicSize world units from its centre to the top.</summary>
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
    }
}
