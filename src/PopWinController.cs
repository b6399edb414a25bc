/*
 * Shows modal prompts through one cached UIPopWindow, with either one confirm button or confirm
 * and cancel buttons. Each call first runs GlobalDataScript.showLoadUI(false). It then reuses the
 * panel or asks UIManager to open it with the array that UIPopWindow.SetUI decodes: type name,
 * text, then one or two callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class PopWinController
{

    UIPopWindow mpopWindow;

    // 获得消息界面
    public UIPopWindow mUIPopWindow
    {
        get
        {
            if (mpopWindow == null)
            {
                mpopWindow = Singleton<UIManager>.Instance.GetUI<UIPopWindow>("UIPopWindow");
            }
            return mpopWindow;
        }
    }


    /// <summary>
    /// 显示前端消息
    /// </summary>
    /// <param name="content">内容</param>
    /// <param name="CallBack">回调方法</param>
    public void ShowProgram1(string content, Action CallBack = null)
    {
        GlobalDataScript.showLoadUI(false);

        if (mUIPopWindow != null)
        {
            mUIPopWindow.show();
            mUIPopWindow.SetContent1(content, CallBack);
        }
        else
        {
            // The type name goes first because SetUI compares uiParams[0] with it. A null callback
            // is still passed, so index 2 always exists.
            Singleton<UIManager>.Instance.OpenUI("UIPopWindow", true, UIPopWindowType.Program1.ToString(), content, CallBack);
        }


    }

    /// <summary>
    /// 显示前端消息
    /// </summary>
    /// <param name="content">内容</param>
    /// <param name="QueDingCallBack">确定回调方法</param>
    /// <param name="QuxiaoCallBack">取消回调方法</param>
    public void ShowProgram2(string content, Action QueDingCallBack = null, Action QuxiaoCallBack = null)
    {
        GlobalDataScript.showLoadUI(false);

        if (mUIPopWindow != null)
        {
            mUIPopWindow.show();
            mUIPopWindow.SetContent2(content, QueDingCallBack, QuxiaoCallBack);
        }
        else
        {
            // Both callbacks are always passed, even when null, so SetUI can read indices 2 and 3.
            Singleton<UIManager>.Instance.OpenUI("UIPopWindow", true, UIPopWindowType.Program2.ToString(), content, QueDingCallBack, QuxiaoCallBack);
        }
    }


}
