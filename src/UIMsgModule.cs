using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMsgModule : BaseUI
{

    private GameObject msgItem;
    private GameObject MsgItem2;
    Queue<msgC> msg2 = new Queue<msgC>();
    bool isTheStop = true;

    void Awake()
    {
        msgItem = DisplayUtil.GetChild(this.gameObject, "MsgItem");

        MsgItem2 = DisplayUtil.GetChild(this.gameObject, "MsgItem2");
    }

    /// <summary>
    /// 设置UI
    /// </summary>
    /// <param name="uiParams"></param>
    protected override void SetUI(params object[] uiParams)
    {
        if (uiParams == null)
        {
            return;
        }

        if (uiParams.Length == 1)
        {
            var content = uiParams[0].ToString();
            ShowMsg(content);
        }
        else if (uiParams.Length == 2)
        {
            var content = uiParams[0].ToString();
            var Icon = uiParams[1].ToString();
            ShowMsg2(content, Icon);
        }
    }

    void OnEnable()
    {
        Singleton<UIManager>.Instance.LayerChange(gameObject, EnumLayer.PopWindow);
        if (!isTheStop)
        {
            StartCoroutine("ShowMsg2Thread");//隐藏时停掉的消息协程，显示时接着播
        }
    }




    /// <summary>
    /// 显示前端消息
    /// </summary>
    /// <param name="content"></param>
    public void ShowMsg(string content)
    {

        GameObject gameObject = GameObject.Instantiate(msgItem.gameObject) as GameObject;
        if (gameObject != null)
        {
            MsgItem msgItem = gameObject.AddComponent<MsgItem>();
            gameObject.transform.SetParent(transform);
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localPosition = Vector3.zero;
            msgItem.ShowMsg(content);
        }
    }

    void Update()
    {
        
    }

    public void ShowMsg2(string content, string iconName)
    {
        msg2.Enqueue(new msgC(content, iconName));
        if (isTheStop)
        {
            StartCoroutine("ShowMsg2Thread");
        }
    }

    public IEnumerator ShowMsg2Thread()
    {
        isTheStop = false;
        while (msg2.Count > 0)
        {
            msgC msg = msg2.Dequeue();
            GameObject gameObject = GameObject.Instantiate(MsgItem2.gameObject) as GameObject;
            if (gameObject != null)
            {
                MsgItem2 msgItem = gameObject.AddComponent<MsgItem2>();
                gameObject.transform.SetParent(transform);
                gameObject.transform.localScale = Vector3.one;
                gameObject.transform.localPosition = Vector3.zero;
                msgItem.ShowMsg(msg.content, msg.iconImage);
            }
            yield return new WaitForSeconds(0.3f);
        }
        isTheStop = true;
    }


}

/// <summary>
/// 消息类型
/// </summary>
public class msgC
{
    public string content;
    public string iconImage;
    public msgC(string m_content, string m_iconImage)
    {
        content = m_content;
        iconImage = m_iconImage;
    }
}
