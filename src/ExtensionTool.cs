using System.Text.RegularExpressions;
using UnityEngine;


public static class ExtensionTool
{
    /// <summary>
    /// 字符串分割，正则分割
    /// </summary>
    /// <param name="str"></param>
    /// <param name="separator"></param>
    /// <returns></returns>
    public static string[] Split(this string str,string separator)
    {
        // separator is a regular expression, so characters such as . or | need escaping. Letter
        // case is ignored when matching.
        return Regex.Split(str,separator, RegexOptions.IgnoreCase);
    }
}
