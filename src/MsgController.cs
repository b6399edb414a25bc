/*
 * Shows toast messages through one cached UIMsgModule panel. If UIManager has no such panel yet,
 * OpenUI is asked to create it with the message as UI parameters. UIMsgModule.SetUI then routes by
 * count: one argument means plain text, two mean text and an icon name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class MsgController  {

    UIMsgModule msg;

    // 获得消息界面
    public UIMsgModule mUIMsgModule
    {
        get
        {
            // The lookup only repeats while the cache is null. Unity's overloaded == makes a
            // destroyed panel compare equal to null, so it is fetched again.
            if (msg == null)
            {
                msg = Singleton<UIManager>.Instance.GetUI<UIMsgModule>("UIMsgModule");
            }
            return msg;
        }
    }


    /// <summary>
    /// 显示前端消息
    /// </summary>
    /// <param name="str"></param>
    public void showMsg(string str)
    {
        if (mUIMsgModule != null)
        {
            mUIMsgModule.show();
            mUIMsgModule.ShowMsg(str);
        }
        else
        {
            Singleton<UIManager>.Instance.OpenUI("UIMsgModule", true, str);
        }
    }


    /// <summary>
    /// 显示前端消息
    /// </summary>
    /// <param name="str"></param>
    /// <param name="iconName"></param>
    public void showMsg2(String str, String iconName)
    {

        if (mUIMsgModule != null)
        {
            mUIMsgModule.show();
            mUIMsgModule.ShowMsg2(str, iconName);
        }
        else
        {
            Singleton<UIManager>.Instance.OpenUI("UIMsgModule", true, str, iconName);
        }

    }

    public void openShowMsgModule()
    {
        if (mUIMsgModule == null)
        {
            // Opens an empty panel so later showMsg calls find it and skip OpenUI.
            Singleton<UIManager>.Instance.OpenUI("UIMsgModule", true);
        }
        return;
    }
}
