/*
 * Receives EventSystem pointer callbacks on a GameObject and forwards each one to at most one
 * handler per event type, together with the extra parameters given at registration. Get adds the
 * component on first use and returns the existing one afterwards, so repeated calls share one set
 * of handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 触摸事件处理方法
/// </summary>
public delegate void TouchEventHandle(GameObject _listener, object _args, params object[] _params);

/// <summary>
/// 按钮事件监听：每种触摸事件一个处理方法
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Both dictionaries share the same keys: SetEventHandle and RemoveEventHandle update them
    /// together, so Fire reads handleParams without checking.
    /// </summary>
    private readonly Dictionary<EnumTouchEventType, TouchEventHandle> handles = new Dictionary<EnumTouchEventType, TouchEventHandle>();
    private readonly Dictionary<EnumTouchEventType, object[]> handleParams = new Dictionary<EnumTouchEventType, object[]>();

    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    public void SetEventHandle(EnumTouchEventType type, TouchEventHandle handle, params object[] _params)
    {
        // Setting a type again replaces its earlier handler and parameters.
        handles[type] = handle;
        handleParams[type] = _params;
    }

    public void RemoveEventHandle(EnumTouchEventType type)
    {
        handles.Remove(type);
        // After removal, that pointer event is ignored.
        handleParams.Remove(type);
    }

    private void Fire(EnumTouchEventType type, PointerEventData eventData)
    {
        TouchEventHandle handle;
        if (handles.TryGetValue(type, out handle))
        {
            // The handler gets this GameObject, the raw PointerEventData as _args, and the array
            // saved at registration as _params.
            handle(gameObject, eventData, handleParams[type]);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Fire(EnumTouchEventType.OnClick, eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Fire(EnumTouchEventType.OnDown, eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Fire(EnumTouchEventType.OnUp, eventData);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Fire(EnumTouchEventType.OnEnter, eventData);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Fire(EnumTouchEventType.OnExit, eventData);
    }
}
