/*
 * Static helpers: showLoadUI opens or hides the UILoadModule UI, and the heart-time methods either
 * stop the timer whose id is in Defines.CheckHeart or reset that id to zero.
 */
using UnityEngine;

/// <summary>
/// 全局数据和操作
/// </summary>
public class GlobalDataScript
{
    /// <summary>
    /// 显示或隐藏加载界面
    /// </summary>
    public static void showLoadUI(bool isShow)
    {
        if (isShow)
        {
            Singleton<UIManager>.Instance.OpenUI("UILoadModule", true);
        }
        else
        {
            // When GetUI gives null there is nothing to hide.
            BaseUI loadUI = Singleton<UIManager>.Instance.GetUI<BaseUI>("UILoadModule");
            if (loadUI != null)
            {
                loadUI.hide();
            }
        }
    }

    /// <summary>
    /// 停止心跳定时器
    /// </summary>
    public static void CloseHeartTime()
    {
        TimerHeap.DelTimer(Defines.CheckHeart);
    }

    /// <summary>
    /// 清除心跳定时器
    /// </summary>
    public static void ClearHeartTime()
    {
        // Only forgets the id and does not delete the timer, so CloseHeartTime must run first to
        // stop it.
        Defines.CheckHeart = 0;
    }
}
