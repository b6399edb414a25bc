/*
 * Lets the user spin a dial by dragging. On release, DOTween eases the dial to the nearest
 * multiple of 40 degrees, and a slot number from 1 to 9 is passed to a Lua function. The step
 * found in OnEndDrag is shared with the completion callback that converts it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragAround : MonoBehaviour ,IBeginDragHandler ,IDragHandler, IEndDragHandler
{
    private Vector2 m_BeginPoint;
    /// <summary>
    /// 转盘转动动画
    /// </summary>
    private  Tweener moveTweener;
    private int step;
    
    public void OnBeginDrag(PointerEventData eventData)
    {
        m_BeginPoint = eventData.position;
        if (moveTweener != null)
        {
            // Kill(false) stops a running snap without completing it, so its completion callback
            // does not fire while the user drags again.
            moveTweener.Kill(false);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetDraggedRotation(eventData);
    }

    private void SetDraggedRotation(PointerEventData eventData)
    {
        Vector2 initVec = RectTransformUtility.WorldToScreenPoint(eventData.pressEventCamera, transform.position);  // 上次旋转完后的vec
        Vector2 beginVec = initVec - eventData.position;    // 此次开始拖拽的vec
        Vector2 curVec = beginVec - eventData.delta;        // 此次vec

        transform.rotation *= Quaternion.FromToRotation(beginVec, curVec);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        
         float angle = transform.localRotation.eulerAngles.z;
         if (angle > 0)
         {
             // Rounds to the nearest 40-degree step: 65 degrees leaves 25, which is above 20, so
             // step is 1 + 1 = 2 and the dial turns to 80.
             step = angle % 40 > 20 ? (int)angle / 40 + 1 : (int)angle / 40;
         }
         else
         {
             step = angle % 40 < -20 ? (int)angle / 40 - 1 : (int)angle / 40;
         }
        moveTweener= transform.DOLocalRotate(new Vector3(0, 0, step * 40),1, RotateMode.Fast);
        moveTweener.onComplete = completeTweenEvent;

    }

    /// <summary>
    /// 计算天罡命宫位置
    /// </summary>
    private void completeTweenEvent()
    {
        
        if (step == 0)
        {
            step = 9;
        }
        // Maps step to slot: step 2 gives 7, while step 0 and step 9 both end as 9.
        step = 9 - step == 0 ? 9 : 9 - step;
        LuaManager.Instance.CallFunction("UIDestinyChildListModule.aroundLevelPanel", step);
    }
}
