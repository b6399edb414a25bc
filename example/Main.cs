using System;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// The host's part of the start: the one scene object "GameMain", then the player loop.
/// Arguments: --streaming-assets DIR, --frames N, --platform NAME.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int frames = -1;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--streaming-assets")
            {
                Player.streamingAssetsPath = args[i + 1];
            }
            else if (args[i] == "--frames")
            {
                frames = int.Parse(args[i + 1]);
            }
            else if (args[i] == "--platform")
            {
                Player.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
            }
        }

        new GameObject("GameMain").AddComponent<GameMain>();
        while ((frames < 0 || frames-- > 0) && !Player.QuitRequested)
        {
            Player.Run(1);
        }
    }
}
