/// <summary>
/// 事件名
/// </summary>
public class EventName
{
    /// <summary>
    /// 电量（参数：电量字符串）
    /// </summary>
    public const string GetBatteryLevel = "GetBatteryLevel";
}
