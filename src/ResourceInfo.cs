/*
 * Describes one file to load by id, name, numeric type and relative path, with flags for load
 * progress and a list of values waiting on the load. dispose clears the flags and the waiting list
 * so the info can be loaded again.
 */
using System.Collections.Generic;

/// <summary>
/// 资源信息：一个要加载的文件（id、名字、类型、相对路径）及其加载状态
/// </summary>
public class ResourceInfo
{
    public string id;
    public string name;
    public int type;
    public string path;
    /// <summary>
    /// 等待该资源的参数（Image、LuaFunction等），加载完成后由回调取用
    /// </summary>
    public List<object> assetParams = new List<object>();
    public bool isLoaded;
    public bool isLoading;

    public ResourceInfo(string id, string name, int type, string path)
    {
        this.id = id;
        this.name = name;
        this.type = type;
        this.path = path;
    }

    /// <summary>
    /// 释放加载的内容，之后可重新加载
    /// </summary>
    public virtual void dispose()
    {
        isLoaded = false;
        isLoading = false;
        assetParams.Clear();
    }
}
