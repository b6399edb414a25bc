using System.Collections.Generic;

/// <summary>
/// 通用工具
/// </summary>
public class Utils
{
    /// <summary>
    /// 字典添加或替换
    /// </summary>
    public static void Set<TKey, TValue>(Dictionary<TKey, TValue> dic, TKey key, TValue value)
    {
        dic[key] = value;
    }
}
