/*
 * A toast with text and an icon. It rises 150 units in 0.6 seconds, then fades over 2 seconds and
 * destroys itself. Once it is 107 units above the height recorded in Awake, it calls changTween on
 * some siblings to lift them. That happens once per item.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 信息
/// </summary>
public class MsgItem2 : MonoBehaviour
{

    private CanvasGroup MsgSp;

    private Text MsgLabel;

    private Image Icon;

    Tweener tweener;

    private float oldYPos;

    private bool isMove = true;

    private float targetPos;

    void Awake()
    {
        MsgSp = DisplayUtil.GetChildComponent<CanvasGroup>(gameObject, "MsgSp");
        MsgLabel = DisplayUtil.GetChildComponent<Text>(gameObject, "MsgLabel");
        Icon = DisplayUtil.GetChildComponent<Image>(gameObject, "itemIcon");
        // The 107-unit trigger in onUpdateHandle is measured from this height, recorded when Awake
        // runs.
        oldYPos = transform.localPosition.y;
    }

    public void ShowMsg(string content, string iconName)
    {
        gameObject.SetActive(true);
        MsgLabel.text = content;
        LuaController.instance().loadTexture(iconName, Icon);
        targetPos = transform.localPosition.y + 150;
        tweener = transform.DOLocalMoveY(transform.localPosition.y + 150, 0.6f).SetAutoKill(true).SetEase(Ease.OutCirc);
        // This is called at once, not on completion. SetDelay(0.6f) makes the fade begin just as
        // the 0.6-second move ends.
        onCompleteHandle();

        tweener.OnUpdate(onUpdateHandle);
    }

    private void onCompleteHandle()
    {
        var fadeTweener = MsgSp.DOFade(0, 2).SetAutoKill(true).SetEase(Ease.Linear).SetDelay(0.6f);
        fadeTweener.OnComplete(() => { Destroy(this.gameObject); });
    }

    /// <summary>
    /// 移动上提示
    /// </summary>
    public void changTween()
    {
        // If the rise has ended, the item moves 43 above where it is now. If the rise is still
        // running, the tween is killed and a new one aims 43 above the previous target, so pushes
        // add up: a target of 150 becomes 193, then 236.
        if (!tweener.IsActive())
        {
            tweener = transform.DOLocalMoveY(transform.localPosition.y + 43, 0.6f).SetAutoKill(true).SetEase(Ease.OutCirc);
        }
        else
        {
            tweener.Kill();
            targetPos = targetPos + 43.0f;
            tweener = transform.DOLocalMoveY(targetPos, 0.6f).SetAutoKill(true).SetEase(Ease.OutCirc);
        }
    }

    private void onUpdateHandle()
    {
        if (this.transform.localPosition.y >= oldYPos + 107 && isMove)
        {
            // Cleared first so later update ticks of this tween do not push the siblings again.
            isMove = false;
            var childCount = this.transform.parent.childCount;
            if (childCount > 3)
            {
                // Runs only with more than 3 children, and covers indices 2 up to the
                // second-to-last child. With 5 children, only indices 2 and 3 move.
                for (int i = 2; i < childCount - 1; i++)
                {
                    if (this.transform.parent.GetChild(i).GetComponent<MsgItem2>() != null)
                    {
                        this.transform.parent.GetChild(i).GetComponent<MsgItem2>().changTween();
                    }
                }
            }
        }
    }

}
