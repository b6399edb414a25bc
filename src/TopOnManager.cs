/*
 * Exposes the last woken instance as main. Invoke shows a rewarded video, passing the slot number
 * as a string.
 */
using UnityEngine;

/// <summary>
/// 广告管理：按广告位播放激励视频
/// </summary>
public class TopOnManager : MonoBehaviour
{
    public static TopOnManager main;

    void Awake()
    {
        main = this;
    }

    public void Invoke(int posIndex)
    {
        TopOn.TopOnAds.ShowRewardedVideo(posIndex.ToString());
    }
}
