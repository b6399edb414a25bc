/*
 * Thin wrappers over UnityEngine.Debug: debug and info both log at the normal level, and error
 * logs at the error level.
 */
using UnityEngine;

/// <summary>
/// 日志工具：输出到 Debug
/// </summary>
public class LogUtil
{
    public static void debug(object message)
    {
        Debug.Log(message);
    }

    public static void info(object message)
    {
        Debug.Log(message);
    }

    public static void error(object message)
    {
        Debug.LogError(message);
    }
}
