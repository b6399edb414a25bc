/*
 * A message panel that makes toasts from two child templates. Plain messages are created at once.
 * Icon messages are queued and released by one coroutine, one every 0.3 seconds. isQueueStopped
 * tells ShowMsg2 when the coroutine must be started. Unity stops coroutines when the GameObject is
 * deactivated, so the flag also lets OnEnable resume a queue left unfinished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMsgModule : BaseUI
{

    private GameObject msgItem;
    private GameObject msgItem2;
    Queue<IconMsg> iconMsgQueue = new Queue<IconMsg>();
    bool isQueueStopped = true;

    void Awake()
    {
        msgItem = DisplayUtil.GetChild(this.gameObject, "MsgItem");

        msgItem2 = DisplayUtil.GetChild(this.gameObject, "MsgItem2");
    }

    /// <summary>
    /// 设置UI
    /// </summary>
    /// <param name="uiParams"></param>
    protected override void SetUI(params object[] uiParams)
    {
        // The arguments come from OpenUI: one means plain text, two mean text and icon name. Any
        // other count shows nothing.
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
        // Every enable moves the panel back to the PopWindow layer.
        Singleton<UIManager>.Instance.LayerChange(gameObject, EnumLayer.PopWindow);
        if (!isQueueStopped)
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

        GameObject itemObject = GameObject.Instantiate(msgItem);
        if (itemObject != null)
        {
            MsgItem item = itemObject.AddComponent<MsgItem>();
            // SetParent keeps the world position by default, so scale and local position are reset
            // afterwards to put the item at the panel's origin.
            itemObject.transform.SetParent(transform);
            itemObject.transform.localScale = Vector3.one;
            itemObject.transform.localPosition = Vector3.zero;
            item.ShowMsg(content);
        }
    }

    void Update()
    {
        
    }

    public void ShowMsg2(string content, string iconName)
    {
        // The message is queued first, so a loop that is already running picks it up without a
        // second start.
        iconMsgQueue.Enqueue(new IconMsg(content, iconName));
        if (isQueueStopped)
        {
            // The coroutine only starts while stopped, so at most one loop drains the queue.
            StartCoroutine("ShowMsg2Thread");
        }
    }

    public IEnumerator ShowMsg2Thread()
    {
        // Set at the start so ShowMsg2 calls made during the loop only enqueue.
        isQueueStopped = false;
        while (iconMsgQueue.Count > 0)
        {
            IconMsg msg = iconMsgQueue.Dequeue();
            GameObject itemObject = GameObject.Instantiate(msgItem2);
            if (itemObject != null)
            {
                MsgItem2 item = itemObject.AddComponent<MsgItem2>();
                itemObject.transform.SetParent(transform);
                itemObject.transform.localScale = Vector3.one;
                itemObject.transform.localPosition = Vector3.zero;
                item.ShowMsg(msg.content, msg.iconImage);
            }
            yield return new WaitForSeconds(0.3f);
        }
        // Reset only when the queue is empty. If the object is deactivated mid-loop, the flag
        // stays false and OnEnable restarts the loop.
        isQueueStopped = true;
    }


}

/// <summary>
/// 消息类型
/// </summary>
public class IconMsg
{
    public string content;
    public string iconImage;
    /// <summary>
    /// One queued icon message, handed on to MsgItem2.ShowMsg.
    /// </summary>
    public IconMsg(string m_content, string m_iconImage)
    {
        content = m_content;
        iconImage = m_iconImage;
    }
}
