/*
 * Runs actions on the main thread. Any thread adds actions to a shared static list under a lock,
 * and the single Loom component's Update moves them into its own list and runs them there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 把任意线程的操作排到主线程执行
/// </summary>
public class Loom : MonoBehaviour
{
    private static Loom _current;
    private static readonly List<Action> _actions = new List<Action>();
    private readonly List<Action> _currentActions = new List<Action>();

    public static void Initialize()
    {
        if (_current == null)
        {
            // Creating a GameObject needs the main thread, so Initialize should run there before
            // other threads call QueueOnMainThread.
            _current = new GameObject("Loom").AddComponent<Loom>();
        }
    }

    public static void QueueOnMainThread(Action action)
    {
        Initialize();
        lock (_actions)
        {
            _actions.Add(action);
        }
    }

    void Update()
    {
        lock (_actions)
        {
            // Copying out under the lock and running outside it lets actions queue more work
            // without blocking; that work waits until the next frame.
            _currentActions.Clear();
            _currentActions.AddRange(_actions);
            _actions.Clear();
        }
        foreach (Action action in _currentActions)
        {
            action();
        }
    }
}
