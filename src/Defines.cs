/// <summary>
/// 全局定义
/// </summary>
public class Defines
{
    /// <summary>
    /// 心跳定时器
    /// </summary>
    public static uint CheckHeart;
}
