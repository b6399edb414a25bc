/*
 * Static checks for account input: an 11-digit phone number, an alphanumeric password, a user name
 * that combines byte length with allowed characters, and an 18-digit resident ID with a check
 * digit. The methods share no state and each one stands alone. Each calls Regex.IsMatch, which
 * throws ArgumentNullException on a null string.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// 帐号验证类
/// </summary>
public class AccountCheck
{



    /// <summary>
    /// 验证手机号
    /// </summary>
    /// <param name="str_handset">手机号</param>
    /// <returns></returns>
    public static bool IsHandset(string str_handset)
    {
        // The pattern is anchored at both ends, so exactly 11 digits starting with 1 pass. For
        // example, "13800000000" passes, but a leading "+86" or any space fails.
        return Regex.IsMatch(str_handset, @"^[1]\d{10}$");
    }




    #region 判断密码


    /// <summary>
    ///  验证密码
    /// </summary>
    /// <param name="password"></param>
    /// <returns></returns>
    public static bool IsPassword(string password)
    {
        // Accepts only 3 to 20 ASCII letters or digits; any symbol, space or non-ASCII character
        // fails.
        return Regex.IsMatch(password, @"^[0-9a-zA-Z]{3,20}$");
    }



    #endregion

    #region 判断昵称

    /// <summary>
    /// 判断用户名是否符合要求
    /// </summary>
    /// <param name="userName">要判断的用户名</param>
    /// <returns>返回判断结果</returns>
    public static bool IsValidUserName(string userName)
    {
        bool result = false;

        // This is a byte count in the platform's default encoding, not a character count. With a
        // UTF-8 default, "abc" gives 3 and fails, while two CJK characters give 6 and pass.
        int nameLength = GetStringLength(userName);

        // The class allows CJK ideographs U+4E00 to U+9FA5, ASCII letters, digits and underscore.
        // Because {0,} also matches the empty string, only the length test rejects an empty name.
        if (nameLength < 4 || !Regex.IsMatch(userName, "^([\u4e00-\u9fa5A-Za-z_0-9]{0,})$"))
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// 获取字符串的长度
    /// </summary>
    /// <param name="values"></param>
    /// <returns></returns>
    public static int GetStringLength(string values)
    {
        return System.Text.Encoding.Default.GetBytes(values).Length;


    }

    #endregion

    #region 验证身份证

    /// <summary>
    /// 18位身份证号验证
    /// </summary>
    /// <param name="idNumber"></param>
    /// <returns></returns>
    public static bool CheckIDCard18(string idNumber)
    {
        long n = 0;
        // The 15-digit alternative can match, but the Length test then rejects it. Only 17 digits
        // followed by a digit, X or x get past this check.
        if (Regex.IsMatch(idNumber, @"^(\d{15}$|^\d{18}$|^\d{17}(\d|X|x))$", RegexOptions.IgnoreCase) == false || idNumber.Length != 18)
        {
            return false;//数字验证
        }
        // The first 17 digits must parse and be at least 10^16, so a leading 0 fails. The last
        // parse, with X or x turned into 0, checks that the whole string is numeric.
        if (long.TryParse(idNumber.Remove(17), out n) == false || n < Math.Pow(10, 16) || long.TryParse(idNumber.Replace('x', '0').Replace('X', '0'), out n) == false)
        {
            return false;//数字验证
        }
        string address = "11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
        // The first two digits must appear as one of the x-separated two-digit entries. Because
        // the entries are separated, two digits cannot match across a boundary.
        if (address.IndexOf(idNumber.Remove(2)) == -1)
        {
            return false;//省份验证
        }
        // Characters 7 to 14 (YYYYMMDD) become YYYY-MM-DD. The insert at 6 comes first so that
        // index 4 is still correct: "19900101" gives "199001-01" and then "1990-01-01".
        string birth = idNumber.Substring(6, 8).Insert(6, "-").Insert(4, "-");
        DateTime time = new DateTime();
        // TryParse rejects dates that do not exist, such as 1990-02-30.
        if (DateTime.TryParse(birth, out time) == false)
        {
            return false;//生日验证
        }
        string[] arrVerifyCode = "1,0,x,9,8,7,6,5,4,3,2".Split(',');
        string[] Wi = "7,9,10,5,8,4,2,1,6,3,7,9,10,5,8,4,2".Split(',');
        char[] Ai = idNumber.Remove(17).ToCharArray();
        int sum = 0;
        // Each of the first 17 digits is multiplied by its weight in Wi, and the products are
        // summed.
        for (int i = 0; i < 17; i++)
        {
            sum += int.Parse(Wi[i]) * int.Parse(Ai[i].ToString());
        }
        int y = -1;
        // Only the remainder is kept and the quotient is dropped. The remainder is 0 to 10, so it
        // always indexes arrVerifyCode: 0 expects "1" and 2 expects "x".
        Math.DivRem(sum, 11, out y);
        // The last character is lowercased, so a final "X" or "x" both match the "x" entry.
        if (arrVerifyCode[y] != idNumber.Substring(17, 1).ToLower())
        {
              return false;//校验码验证 
        }
	    return true;//符合GB11643-1999标准
    }

    #endregion
}
