/*
 * Converts unix-second timestamps to fixed UTC+8 wall-clock times and formats them with
 * invariant-culture patterns. Every conversion goes through ToBeijing, which adds eight hours to
 * the UTC instant and marks the result Unspecified, so the device's own time zone plays no part.
 * Now() is the device clock converted the same way, not the server time held in nowtimeStamp.
 * ConvertDateTimeInt undoes the shift, and the age helpers compare month and day so a birthday
 * counts only once it has been reached.
 */
using System;
using System.Globalization;

/// <summary>
/// 日期工具（Lua 通过 DateUtilWrap 调用）。时间戳为 unix 秒，日期按北京时间（UTC+8）。
/// </summary>
public class DateUtil
{
    public const string yyyyMMdd = "yyyy-MM-dd";
    public const string HHmmss = "HH:mm:ss";
    public const string HHmm = "HH:mm";
    public const string yyyyMMdd_HHmmss = "yyyy/MM/dd HH:mm:ss";
    public const string yyyyMMddHHmmss = "yyyyMMddHHmmss";

    /// <summary>服务器时间（秒），由 Lua 设置</summary>
    public static long nowtimeStamp;

    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>unix 秒对应的北京时间</summary>
    private static DateTime ToBeijing(long seconds)
    {
        // Marking the result Unspecified stops later code from treating the shifted value as UTC.
        // Example: 0 seconds gives 1970-01-01 08:00:00.
        return DateTime.SpecifyKind(Epoch.AddSeconds(seconds).AddHours(8), DateTimeKind.Unspecified);
    }

    private static DateTime Now()
    {
        // Reads the device clock through GetTimeStamp, not GetNetStamp, so every getCurrent method
        // ignores nowtimeStamp.
        return ToBeijing(GetTimeStamp());
    }

    private static string Format(DateTime time, string format)
    {
        // Invariant culture keeps '/' and ':' in the patterns literal whatever the device's
        // culture is.
        return time.ToString(format, CultureInfo.InvariantCulture);
    }

    public static string getCurrentDate()
    {
        return Format(Now(), yyyyMMdd);
    }

    public static string getCurrentDateTime()
    {
        return Format(Now(), yyyyMMdd_HHmmss);
    }

    public static string getDataTimeStr(long time)
    {
        return Format(ToBeijing(time), yyyyMMdd_HHmmss);
    }

    public static string getCurrentDateTime2()
    {
        return Format(Now(), yyyyMMddHHmmss);
    }

    public static string getCurrentDateTime5()
    {
        return Format(Now(), HHmm);
    }

    public static int getCurrentMouth()
    {
        return Now().Month;
    }

    public static int getCurrentMouthDays()
    {
        DateTime now = Now();
        // Uses the UTC+8 month, so a leap-year February gives 29.
        return DateTime.DaysInMonth(now.Year, now.Month);
    }

    /// <summary>星期几：0 周日 .. 6 周六</summary>
    public static int getCurrentWeek()
    {
        // DayOfWeek counts from Sunday as 0.
        return (int)Now().DayOfWeek;
    }

    /// <summary>时间戳（秒）-> yyyyMMddHHmmss 数字</summary>
    public static long StampToDateTime(string timeStamp)
    {
        // Example: "0" becomes 19700101080000. long.Parse throws FormatException when timeStamp is
        // not an integer.
        return long.Parse(Format(ToBeijing(long.Parse(timeStamp)), yyyyMMddHHmmss));
    }

    public static string StampToDateTime1(string timeStamp)
    {
        return Format(ToBeijing(long.Parse(timeStamp)), yyyyMMdd);
    }

    /// <summary>当前时间戳：秒，bflag 为 false 时毫秒</summary>
    public static long GetTimeStamp(bool bflag = true)
    {
        TimeSpan span = DateTime.UtcNow - Epoch;
        // The cast truncates toward zero: 1.9 s after the epoch gives 1 in seconds or 1900 in
        // milliseconds.
        return bflag ? (long)span.TotalSeconds : (long)span.TotalMilliseconds;
    }

    /// <summary>当天 0 点</summary>
    public static string NormalizeTimpstamp0(long time)
    {
        // Date drops the time of day after the UTC+8 shift, so the result always ends in 00:00:00.
        return Format(ToBeijing(time).Date, yyyyMMdd_HHmmss);
    }

    /// <summary>秒数 -> HH:mm:ss</summary>
    public static string GetSecondString(int second)
    {
        // Hours do not wrap at 24: 90061 seconds gives 25:01:01.
        return string.Format("{0:00}:{1:00}:{2:00}", second / 3600, second % 3600 / 60, second % 60);
    }

    public static DateTime ConvertIntDateTime(double d)
    {
        // Same shift as ToBeijing, but it accepts fractional seconds.
        return DateTime.SpecifyKind(Epoch.AddSeconds(d).AddHours(8), DateTimeKind.Unspecified);
    }

    public static double ConvertDateTimeInt(DateTime time)
    {
        // Reads time as a UTC+8 wall clock whatever its Kind is, so 1970-01-01 08:00:00 gives 0.
        return (DateTime.SpecifyKind(time, DateTimeKind.Utc).AddHours(-8) - Epoch).TotalSeconds;
    }

    /// <summary>UTC 时间按 UTC，其余按北京时间</summary>
    public static long DateTimeToUnixTimestamp(DateTime dateTime)
    {
        if (dateTime.Kind == DateTimeKind.Utc)
        {
            // A UTC value is measured straight from the epoch, with no eight-hour shift.
            return (long)(dateTime - Epoch).TotalSeconds;
        }
        // Local and Unspecified values both come here and are read as UTC+8, not as the device's
        // local time.
        return (long)ConvertDateTimeInt(dateTime);
    }

    /// <summary>时间戳 -> 与 target 同一种 Kind 的时间（Unspecified 为北京时间）</summary>
    public static DateTime UnixTimestampToDateTime(DateTime target, long timestamp)
    {
        DateTime utc = Epoch.AddSeconds(timestamp);
        if (target.Kind == DateTimeKind.Utc)
        {
            return utc;
        }
        if (target.Kind == DateTimeKind.Local)
        {
            // ToLocalTime uses the device time zone, unlike the UTC+8 path below.
            return utc.ToLocalTime();
        }
        return ToBeijing(timestamp);
    }

    public static string GetYearMouthDay(long timeStamp)
    {
        return Format(ToBeijing(timeStamp), yyyyMMdd);
    }

    /// <summary>服务器时间，未设置时为本机时间</summary>
    public static long GetNetStamp()
    {
        // Zero means not yet set, so a server time of exactly zero would also fall back to the
        // device clock.
        return nowtimeStamp != 0 ? nowtimeStamp : GetTimeStamp();
    }

    public static int GetNowTimeHours(long time)
    {
        return ToBeijing(time).Hour;
    }

    /// <summary>生日（MM/dd/yyyy）到 timestamp 时的周岁</summary>
    public static int GetBirthDayYear(string FB_BirthDay, long timestamp)
    {
        // ParseExact throws unless the text matches exactly, so a single-digit month such as
        // "5/20/2000" fails.
        DateTime birth = DateTime.ParseExact(FB_BirthDay, "MM/dd/yyyy", CultureInfo.InvariantCulture);
        // The birth date is taken as written, while the reference time is shifted to UTC+8.
        return Age(birth, ToBeijing(timestamp));
    }

    /// <summary>是否满 18 周岁</summary>
    public static bool GetBirthDayAge(string FB_BirthDay, long timestamp)
    {
        return GetBirthDayYear(FB_BirthDay, timestamp) >= 18;
    }

    /// <summary>生日为时间戳（秒），是否满 18 周岁</summary>
    public static bool GetBirthDayAge2(long _timestamp, long _birthDay)
    {
        // Both stamps go through ToBeijing, so the day comparison is made in UTC+8.
        return Age(ToBeijing(_birthDay), ToBeijing(_timestamp)) >= 18;
    }

    private static int Age(DateTime birth, DateTime now)
    {
        int age = now.Year - birth.Year;
        // Example: birth month 5 day 20, checked at month 5 day 19 eighteen calendar years later,
        // gives 18 - 1 = 17; on day 20 it gives 18.
        if (now.Month < birth.Month || (now.Month == birth.Month && now.Day < birth.Day))
        {
            age--;
        }
        return age;
    }
}
