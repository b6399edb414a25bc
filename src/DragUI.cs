/*
 * Drags the attached RectTransform within a range worked out from its size. A press released with
 * no drag counts as a tap and is reported through ClickEvent as a point local to the rect.
 * OnBeginDrag stores the offset between the grab point and the rect. OnDrag moves the rect to the
 * pointer plus that offset and clamps it, and isDrag lets OnPointerUp ignore the release that ends
 * a drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class DragUI : MonoBehaviour, IBeginDragHandler, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    private RectTransform rt;
    private Vector3 offset = Vector3.zero;

    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    private bool isDrag;
    public UnityAction<Vector2, bool> ClickEvent;//点击事件回传

    private void Start()
    {
        rt = GetComponent<RectTransform>();
        // The public limits are overwritten here in Start, so values set in the Inspector do not
        // survive.
        SetDragRange();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        Vector3 vt_4;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.enterEventCamera, out vt_4))
        {
            offset = rt.position - vt_4;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        isDrag = true;
        Vector3 globalMousePos;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            rt.position = DragRangeLimit(globalMousePos + offset);
            rt.localPosition = DragLoacalsRangeLimit(rt.localPosition);
        }
    }

    //设置拖拽范围
    private void SetDragRange()
    {
        minX = (rt.rect.width - 720) * -0.5f * 0.01f;
        // Half the overflow beyond 720 wide, scaled by 0.01 for world units: width 1000 gives 280
        // * 0.5 * 0.01 = 1.4, so x spans -1.4 to 1.4.
        maxX = (rt.rect.width - 720) * 0.5f * 0.01f;

        minY = (rt.rect.height - 1280f) * -0.5f * 0.01f;
        maxY = (rt.rect.height - 1280f) * 0.5f * 0.01f;
    }

    //约束拖拽范围
    private Vector3 DragRangeLimit(Vector3 pos)
    {
        pos.x = Mathf.Clamp(pos.x, minX, maxX);
        pos.y = Mathf.Clamp(pos.y, minY, maxY);
        return pos;
    }

    //约束拖拽范围
    private Vector3 DragLoacalsRangeLimit(Vector3 pos)
    {
        // The same limits scaled back by 100 for local space, so width 1000 gives -140 to 140.
        pos.x = Mathf.Clamp(pos.x, minX * 100f, maxX * 100f);
        pos.y = Mathf.Clamp(pos.y, minY * 100f, maxY * 100f);
        return pos;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (isDrag)
        {
            isDrag = false;
            return;
        }

        Vector2 point;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out point))
        {
            if (ClickEvent != null)
                ClickEvent(point, true);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }
}
