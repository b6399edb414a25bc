using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// 游戏入口：读取设置，创建管理器，启动Lua，打开登录界面
/// </summary>
public class GameMain : MonoBehaviour
{
    /// <summary>
    /// 是否连接测试服
    /// </summary>
    public static bool OpenDevelop;

    void Start()
    {
        LogUtil.info("GameMain start");
        JObject settings = ReadSettings();

        HttpURL.SelectHttpUrl(OpenDevelop);
        string httpBaseUrl = (string)settings["httpBaseUrl"];
        if (!string.IsNullOrEmpty(httpBaseUrl))
        {
            HttpURL.BASE_URL = httpBaseUrl;
        }
        string assetBaseUrl = (string)settings["assetBaseUrl"];
        if (!string.IsNullOrEmpty(assetBaseUrl))
        {
            GameContext.localAssetURL = assetBaseUrl;
            GameContext.SetEnumProjectUrl(EnumProjectUrl.localhost);
        }
        if (settings["socketHost"] != null)
        {
            GameSocket.host = (string)settings["socketHost"];
        }
        if (settings["socketPort"] != null)
        {
            GameSocket.port = (int)settings["socketPort"];
        }

        Loom.Initialize();
        new GameObject("HttpEventHandle").AddComponent<HttpEventHandle>();
        new GameObject("SocketEventHandle").AddComponent<SocketEventHandle>();
        new GameObject("ShareSDK").AddComponent<cn.sharesdk.unity3d.ShareSDK>();
        gameObject.AddComponent<HUmengManager>();
        gameObject.AddComponent<TopOnManager>();
        new GameObject("IOSCallTools").AddComponent<IOSCallTools>();
        UnityPayController payController = UnityPayController.Instance;
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            new GameObject("PurchaseManager").AddComponent<PurchaseManager>();
        }

        if (ResourceManager.getInfoById("atl_ui") != null)
        {
            Singleton<AssetBundlePreLoad>.Instance.Preload("atl_ui");
        }

        string luaRoot = (string)settings["luaRoot"];
        if (!string.IsNullOrEmpty(luaRoot))
        {
            LuaManager.Instance.SetLuaRoot(luaRoot);
            LogUtil.info("Lua main: " + luaRoot + "/" + settings["luaMain"]);
            LuaManager.Instance.luaEnv.DoString("require '" + settings["luaMain"] + "'");
        }
        else
        {
            LogUtil.info("Lua main: none (settings have no luaRoot)");
        }

        Singleton<UIManager>.Instance.OpenUI("UILoginModule", true, "Login");
    }

    void Update()
    {
        TimerHeap.Tick();
    }

    private JObject ReadSettings()
    {
        string path = Path.Combine(Application.streamingAssetsPath, "settings.json");
        if (!File.Exists(path))
        {
            LogUtil.error("settings.json不存在：" + path);
            return new JObject();
        }
        return JObject.Parse(File.ReadAllText(path));
    }
}
