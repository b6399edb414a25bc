/// <summary>
/// 全局控制器
/// </summary>
public class GameController
{
    /// <summary>
    /// 二级弹窗
    /// </summary>
    public static PopWinController popwin = new PopWinController();
}
