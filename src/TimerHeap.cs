/*
 * Runs delayed and repeating actions from a static list driven by Tick, which must be called every
 * frame. Times are milliseconds of Time.time. AddTimer returns a rising id for DelTimer. Any
 * interval of zero or below runs the action once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时器：毫秒计时，interval为0时只执行一次
/// </summary>
public class TimerHeap
{
    private class TimerItem
    {
        public uint id;
        public float nextTime;
        public int interval;
        public Action action;
    }

    private static uint nextId = 0;
    private static readonly List<TimerItem> timers = new List<TimerItem>();

    public static uint AddTimer(uint start, int interval, Action action)
    {
        TimerItem item = new TimerItem();
        item.id = ++nextId;
        item.nextTime = Time.time * 1000f + start;
        item.interval = interval;
        item.action = action;
        timers.Add(item);
        return item.id;
    }

    public static void DelTimer(uint id)
    {
        timers.RemoveAll(t => t.id == id);
    }

    /// <summary>
    /// 每帧调用，执行到期的定时器
    /// </summary>
    public static void Tick()
    {
        float now = Time.time * 1000f;
        // Looping over a copy lets actions add or delete timers. The Contains check skips timers
        // deleted earlier in the same tick.
        foreach (TimerItem item in timers.ToArray())
        {
            if (item.nextTime > now || !timers.Contains(item))
            {
                continue;
            }
            if (item.interval > 0)
            {
                // A repeating timer advances by one interval per tick. For example, interval 100
                // due at 1000 and ticked at 1350 is next due at 1100, so it fires again on the
                // next tick.
                item.nextTime += item.interval;
            }
            else
            {
                timers.Remove(item);
            }
            item.action();
        }
    }
}
