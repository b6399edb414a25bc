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

    Tweener twer;

    void Awake()
    {
        MsgSp = DisplayUtil.GetChildComponent<CanvasGroup>(gameObject, "MsgSp");
        MsgLabel = DisplayUtil.GetChildComponent<Text>(gameObject, "MsgLabel");

    }

    public void ShowMsg(string content)
    {
		this.gameObject.SetActive (true);
        MsgLabel.text = content;
        twer = this.transform.DOLocalMoveY(this.transform.localPosition.y + 150, 0.6f).SetAutoKill(true).SetEase(Ease.OutCirc);
        twer.OnComplete(onCompleteHandle);
    }

    void onCompleteHandle()
    {
       var fadeTwer = MsgSp.DOFade(0, 2).SetAutoKill(true).SetEase(Ease.Linear);
       fadeTwer.OnComplete(()=>{Destroy(this.gameObject);});
    }


}
