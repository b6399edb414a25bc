// Stand-in for the TopOn ad SDK: logs the videos it is asked to play.
using System.Collections.Generic;

namespace TopOn
{
    public static class TopOnAds
    {
        public static readonly List<string> Shown = new List<string>();

        public static void ShowRewardedVideo(string placementId)
        {
            Shown.Add(placementId);
            UnityEngine.Debug.Log("TopOn: rewarded video " + placementId);
        }
    }
}
