// Stand-in for the Unity player itself: the frame loop and what the device and the person do.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine.StandIn
{
    public static partial class Player
    {
        private static Touch[] pendingTouches;
        private static readonly List<(int button, bool down)> pendingButtons = new List<(int, bool)>();
        private static Vector3? pendingMouse;

        /// <summary>Raised each frame right after every Update.</summary>
        public static event Action Updating;

        /// <summary>Raised at the end of each frame, after WaitForEndOfFrame and before destroyed objects go.</summary>
        public static event Action FrameEnding;

        public static bool QuitRequested { get; internal set; }

        public static List<string> OpenedUrls { get; } = new List<string>();

        public static RuntimePlatform platform
        {
            get { return Application.platform; }
            set { Application.platform = value; }
        }

        public static string streamingAssetsPath
        {
            get { return Application.streamingAssetsPath; }
            set { Application.streamingAssetsPath = value; }
        }

        public static Vector3 mousePosition
        {
            get { return pendingMouse ?? Input.mousePosition; }
            set { pendingMouse = value; }
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>The fingers on the screen from the next frame on (they stay, Stationary, until replaced).</summary>
        public static void SetTouches(params Touch[] touches)
        {
            pendingTouches = touches;
        }

        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        public static void MouseDown(int button)
        {
            pendingButtons.Add((button, true));
        }

        public static void MouseUp(int button)
        {
            pendingButtons.Add((button, false));
        }

        /// <summary>The native plug-in channel: SendMessage to the scene object of that name.</summary>
        public static void UnitySendMessage(string objectName, string method, string arg)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null)
            {
                Debug.LogWarning("UnitySendMessage: object " + objectName + " not found");
                return;
            }
            go.SendMessage(method, arg);
        }

        /// <summary>Runs one frame.</summary>
        public static void Tick(float dt = 1f / 30f)
        {
            Time.frameCount++;
            Time.deltaTime = dt;
            Time.time += dt;
            ApplyInput();
            MonoBehaviour.RunAll("Start");
            MonoBehaviour.RunAll("Update");
            Updating?.Invoke();
            MonoBehaviour.RunCoroutines(false);
            MonoBehaviour.RunInvokes();
            MonoBehaviour.RunAll("LateUpdate");
            MonoBehaviour.RunCoroutines(true);
            FrameEnding?.Invoke();
            Object.FlushDestroyQueue();
            Input.EndFrame();
        }

        /// <summary>Runs frames at about 30 a second of real time; stops early once Quit was asked.</summary>
        public static void Run(int frames)
        {
            var clock = Stopwatch.StartNew();
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Tick();
                int wait = (int)((i + 1) * 1000 / 30 - clock.ElapsedMilliseconds);
                if (wait > 0)
                {
                    Thread.Sleep(wait);
                }
            }
        }

        /// <summary>Destroys every scene object at once (no callbacks) and clears time, input and the records.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.scene.ToArray())
            {
                if (!go.destroyed)
                {
                    go.DestroyTree(false);
                }
            }
            GameObject.scene.Clear();
            MonoBehaviour.ClearAll();
            Object.destroyQueue.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.frameCount = 0;
            pendingTouches = null;
            pendingButtons.Clear();
            pendingMouse = null;
            Input.Clear();
            OpenedUrls.Clear();
            QuitRequested = false;
            SetScreen(720, 1280);
            Application.platform = RuntimePlatform.Android;
            Application.streamingAssetsPath = Application.defaultStreamingAssetsPath;
        }

        private static void ApplyInput()
        {
            if (pendingTouches != null)
            {
                Input.touchList.Clear();
                Input.touchList.AddRange(pendingTouches);
                pendingTouches = null;
            }
            foreach (var (button, down) in pendingButtons)
            {
                Input.held[button] = down;
                (down ? Input.down : Input.up)[button] = true;
            }
            pendingButtons.Clear();
            if (pendingMouse.HasValue)
            {
                Input.mousePosition = pendingMouse.Value;
                pendingMouse = null;
            }
        }
    }
}
