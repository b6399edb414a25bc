// Stand-in for Unity's UnityEngine.Input: touches, axes and mouse as Player feeds them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly List<Touch> touchList = new List<Touch>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly bool[] held = new bool[3];
        internal static readonly bool[] down = new bool[3];
        internal static readonly bool[] up = new bool[3];

        public static bool multiTouchEnabled { get; set; } = true;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>With multi-touch off only the first finger counts.</summary>
        public static int touchCount
        {
            get { return multiTouchEnabled ? touchList.Count : System.Math.Min(1, touchList.Count); }
        }

        public static Touch[] touches
        {
            get { return touchList.GetRange(0, touchCount).ToArray(); }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static float GetAxis(string axisName)
        {
            // An axis name with no value gives 0 in this stub, unlike Unity, which throws an
            // ArgumentException for an axis not set up in the Input Manager.
            return axes.TryGetValue(axisName, out float v) ? v : 0f;
        }

        public static bool GetMouseButton(int button)
        {
            return held[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return down[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return up[button];
        }

        /// <summary>End of frame: button edges clear, ended touches go, the rest stand still.</summary>
        internal static void EndFrame()
        {
            System.Array.Clear(down);
            System.Array.Clear(up);
            touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touchList.Count; i++)
            {
                Touch t = touchList[i];
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                touchList[i] = t;
            }
        }

        internal static void Clear()
        {
            EndFrame();
            touchList.Clear();
            axes.Clear();
            System.Array.Clear(held);
            mousePosition = Vector3.zero;
            multiTouchEnabled = true;
        }
    }
}
