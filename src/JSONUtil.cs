/*
 * Reads typed values from a parsed JSON dictionary. A null dictionary, an absent key or a null
 * value gives the default instead of throwing.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 读取解析后的JSON对象（Dictionary）中的值
/// </summary>
public class JSONUtil
{
    /// <summary>
    /// 读取整数，键不存在时为0
    /// </summary>
    public static int readInt(Dictionary<string, object> info, string key)
    {
        object value;
        if (info == null || !info.TryGetValue(key, out value) || value == null)
        {
            return 0;
        }
        // Convert.ToInt32 rounds doubles half to even, so 2.5 gives 2; a non-numeric string throws
        // FormatException.
        return Convert.ToInt32(value);
    }

    /// <summary>
    /// 读取字符串，键不存在时为null
    /// </summary>
    public static string readString(Dictionary<string, object> info, string key)
    {
        object value;
        if (info == null || !info.TryGetValue(key, out value) || value == null)
        {
            return null;
        }
        return value.ToString();
    }
}
