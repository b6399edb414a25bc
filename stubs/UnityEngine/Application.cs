// Stand-in for Unity's UnityEngine.Application: paths, platform, OpenURL, Quit and the log event.
using System;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        private static string _persistentDataPath;

        internal static readonly string defaultStreamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        public static string streamingAssetsPath { get; internal set; } = defaultStreamingAssetsPath;

        /// <summary>A writable folder of this process under the temp folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (_persistentDataPath == null)
                {
                    // A new folder for each process under the temp folder, unlike Unity, whose
                    // persistentDataPath keeps the same folder across runs.
                    _persistentDataPath = Path.Combine(Path.GetTempPath(), "standin-persistent-" + Environment.ProcessId);
                    Directory.CreateDirectory(_persistentDataPath);
                }
                return _persistentDataPath;
            }
        }

        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;

        public static bool isPlaying
        {
            // Always true, unlike Unity, which gives false in the Editor outside Play mode.
            get { return true; }
        }

        /// <summary>Recorded in Player.OpenedUrls.</summary>
        public static void OpenURL(string url)
        {
            // Only logs and records the URL, while Unity opens it.
            Debug.Log("Application.OpenURL: " + url);
            Player.OpenedUrls.Add(url);
        }

        /// <summary>Recorded in Player.QuitRequested; every scene behaviour gets OnApplicationQuit.</summary>
        public static void Quit()
        {
            if (Player.QuitRequested)
            {
                return;
            }
            Debug.Log("Application.Quit");
            Player.QuitRequested = true;
            foreach (MonoBehaviour mb in MonoBehaviour.all.ToArray())
            {
                if (!mb.destroyed && mb.gameObject.inScene)
                {
                    mb.Send("OnApplicationQuit");
                }
            }
        }

        internal static void RaiseLog(string condition, LogType type)
        {
            logMessageReceived?.Invoke(condition, new System.Diagnostics.StackTrace(3, false).ToString(), type);
        }
    }
}
