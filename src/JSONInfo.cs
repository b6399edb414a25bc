/// <summary>
/// JSON配置文件资源
/// </summary>
public class JSONInfo : ResourceInfo
{
    /// <summary>
    /// Set by LoaderManager to the downloaded text; null before loading and after dispose.
    /// </summary>
    public string text;

    public JSONInfo(string id, string name, int type, string path) : base(id, name, type, path)
    {
    }

    public override void dispose()
    {
        base.dispose();
        text = null;
    }
}
