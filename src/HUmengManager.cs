/*
 * Forwards analytics calls to UmengAnalytics.Report, with the method name first and then the
 * original arguments. The component holds no state and is added to the GameMain object at start.
 */
using System.Collections.Generic;
using UnityEngine;
using Umeng;

/// <summary>
/// 友盟统计：Lua 通过 HUmengManagerWrap 调用，转给统计 SDK
/// </summary>
public class HUmengManager : MonoBehaviour
{
    public void onProfileSignIn(string provider, string puid)
    {
        UmengAnalytics.Report("onProfileSignIn", provider, puid);
    }

    public void onProfileSignOff()
    {
        UmengAnalytics.Report("onProfileSignOff");
    }

    public void onPageStart(string pageName)
    {
        UmengAnalytics.Report("onPageStart", pageName);
    }

    public void onPageEnd(string pageName)
    {
        UmengAnalytics.Report("onPageEnd", pageName);
    }

    public void onEvent(string eventId, string label)
    {
        UmengAnalytics.Report("onEvent", eventId, label);
    }

    public void setFirstLaunchEvent(List<string> events)
    {
        // Joins the event names with '|', so ["a", "b"] becomes "a|b"; a null list sends an empty
        // string.
        UmengAnalytics.Report("setFirstLaunchEvent", string.Join("|", events ?? new List<string>()));
    }

    public void reportError(string error)
    {
        UmengAnalytics.Report("reportError", error);
    }

    public void setLocation(double latitude, double longitude)
    {
        UmengAnalytics.Report("setLocation", latitude, longitude);
    }

    public void onKillProcess()
    {
        UmengAnalytics.Report("onKillProcess");
    }

    public void setLogEnabled(bool enabled)
    {
        UmengAnalytics.Report("setLogEnabled", enabled);
    }

    public void Call(string method)
    {
        // The given method name is sent as an argument, and "Call" is the reported name.
        UmengAnalytics.Report("Call", method);
    }
}
