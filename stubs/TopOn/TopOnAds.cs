// Stand-in for the TopOn ad SDK: logs the video it is asked to play and keeps it for the tests.
using System.Collections.Generic;

namespace TopOn
{
    public static class TopOnAds
    {
        /// <summary>The placements asked for, in order.</summary>
        public static readonly List<string> Shown = new List<string>();

        public static void ShowRewardedVideo(string placementId)
        {
            Shown.Add(placementId);
            UnityEngine.Debug.Log("[TopOn] rewarded video " + placementId);
        }
    }
}
