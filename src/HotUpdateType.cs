/// <summary>
/// 热更新方式：全量或增量
/// </summary>
public enum HotUpdateType
{
    Full,
    Incremental
}
