/*
 * A single floating text toast. ShowMsg moves it up 150 units in 0.6 seconds. When that move ends,
 * its CanvasGroup fades to 0 over 2 seconds and the item destroys its own GameObject. Awake looks
 * up the child objects MsgSp and MsgLabel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 信息
/// </summary>
public class MsgItem : MonoBehaviour
{

    private CanvasGroup MsgSp;

    private Text MsgLabel;

    Tweener tweener;

    void Awake()
    {
        MsgSp = DisplayUtil.GetChildComponent<CanvasGroup>(gameObject, "MsgSp");
        MsgLabel = DisplayUtil.GetChildComponent<Text>(gameObject, "MsgLabel");

    }

    public void ShowMsg(string content)
    {
		this.gameObject.SetActive (true);
        MsgLabel.text = content;
        tweener = this.transform.DOLocalMoveY(this.transform.localPosition.y + 150, 0.6f).SetAutoKill(true).SetEase(Ease.OutCirc);
        // The fade is chained here, so it starts only after the rise has finished.
        tweener.OnComplete(onCompleteHandle);
    }

    void onCompleteHandle()
    {
       var fadeTweener = MsgSp.DOFade(0, 2).SetAutoKill(true).SetEase(Ease.Linear);
       fadeTweener.OnComplete(()=>{Destroy(this.gameObject);});
    }


}
