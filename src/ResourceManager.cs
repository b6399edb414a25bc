/*
 * Keeps static caches: named bags created on first request, and resource infos built from an
 * id-to-path register. getInfoById reloads the register whenever the asset URL built from
 * GameContext changes, which also empties the info cache. It then returns a cached info, or makes
 * one whose kind depends on the path's extension.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json;

/// <summary>
/// 资源管理：资源包按名字管理；资源注册表（id -> 路径）按id给出资源信息
/// </summary>
public class ResourceManager
{
    private static Dictionary<string, ResourceBag> bags = new Dictionary<string, ResourceBag>();
    private static Dictionary<string, string> register;
    private static string registerUrl;
    private static Dictionary<string, ResourceInfo> infos = new Dictionary<string, ResourceInfo>();

    /// <summary>
    /// 按名字取资源包，第一次时创建
    /// </summary>
    public static ResourceBag getResourceBag(string name)
    {
        ResourceBag bag;
        if (!bags.TryGetValue(name, out bag))
        {
            bag = new ResourceBag(name);
            bags.Add(name, bag);
        }
        return bag;
    }

    /// <summary>
    /// 按id取资源信息：".json"为JSONInfo，其余为AssetBundleInfo；未注册的id为null
    /// </summary>
    public static ResourceInfo getInfoById(string id)
    {
        LoadRegister();
        ResourceInfo info;
        if (infos.TryGetValue(id, out info))
        {
            return info;
        }
        string path;
        if (!register.TryGetValue(id, out path))
        {
            return null;
        }
        // For example, path "data/cfg.json" gives a JSONInfo with type 1, and "ui/main.ab" gives
        // an AssetBundleInfo with type 2.
        if (path.EndsWith(".json"))
        {
            info = new JSONInfo(id, id, 1, path);
        }
        else
        {
            info = new AssetBundleInfo(id, id, 2, path);
        }
        infos.Add(id, info);
        return info;
    }

    /// <summary>
    /// 读取注册表（同一地址只读一次）
    /// </summary>
    private static void LoadRegister()
    {
        string url = GameContext.baseAssetURL + GameContext.assetRegisterURL;
        // A failed load still leaves an empty register and records the URL, so the same URL is not
        // read again.
        if (register != null && url == registerUrl)
        {
            return;
        }
        registerUrl = url;
        register = new Dictionary<string, string>();
        // Infos built from an older register are dropped so that ids map to the new paths.
        infos.Clear();
        try
        {
            string text;
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = System.TimeSpan.FromSeconds(10);
                    // .Result blocks the caller until the download finishes, or until the
                    // 10-second timeout throws into the catch.
                    text = client.GetStringAsync(url).Result;
                }
            }
            else
            {
                text = File.ReadAllText(url);
            }
            // 空文件或null：空的注册表
            register = JsonConvert.DeserializeObject<Dictionary<string, string>>(text) ?? new Dictionary<string, string>();
        }
        catch (System.Exception e)
        {
            LogUtil.error("资源注册表加载失败: " + url + " " + e.Message);
        }
    }
}
