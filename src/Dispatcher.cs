/*
 * Keeps a static table from event name to listener list. dispatchEvent calls the listeners of one
 * name in registration order, all with the same argument.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 全局事件派发：按事件名注册监听，派发时逐个调用
/// </summary>
public class Dispatcher
{
    private static readonly Dictionary<string, List<Action<object>>> listeners = new Dictionary<string, List<Action<object>>>();

    public static void addEventListener(string eventName, Action<object> listener)
    {
        List<Action<object>> list;
        if (!listeners.TryGetValue(eventName, out list))
        {
            list = new List<Action<object>>();
            listeners[eventName] = list;
        }
        // Duplicates are kept, so adding the same delegate twice makes it run twice per dispatch.
        list.Add(listener);
    }

    public static void removeEventListener(string eventName, Action<object> listener)
    {
        List<Action<object>> list;
        if (listeners.TryGetValue(eventName, out list))
        {
            // List.Remove drops only the first matching delegate, and an emptied list stays in the
            // table.
            list.Remove(listener);
        }
    }

    /// <summary>
    /// 派发事件：监听者在派发中增删不影响本次派发
    /// </summary>
    public static void dispatchEvent(string eventName, object arg)
    {
        List<Action<object>> list;
        if (listeners.TryGetValue(eventName, out list))
        {
            // Iterating a snapshot lets listeners add or remove during dispatch. A listener
            // removed mid-dispatch still runs this time if it was in the snapshot; one added
            // mid-dispatch first runs on the next dispatch.
            foreach (Action<object> listener in list.ToArray())
            {
                listener(arg);
            }
        }
    }
}
