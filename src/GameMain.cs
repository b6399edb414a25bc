/*
 * Starts the game from the GameMain object. It reads StreamingAssets/settings.json and applies its
 * server and asset addresses, then creates the managers and platform service objects, preloads the
 * UI atlas, runs the Lua entry script and opens the login UI. A missing settings file gives an
 * empty object, so every key falls back to the defaults of the classes it would set. Update
 * advances TimerHeap once per frame.
 */
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using XLua;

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

        // 服务器：先选服，再用设置里的地址
        HttpURL.SelectHttpUrl(OpenDevelop);
        // A missing key casts to null, so the address chosen by SelectHttpUrl above is kept.
        string httpBaseUrl = (string)settings["httpBaseUrl"];
        if (!string.IsNullOrEmpty(httpBaseUrl))
        {
            // This runs after SelectHttpUrl, so a configured address always wins over the selected
            // server.
            HttpURL.BASE_URL = httpBaseUrl;
        }
        if (settings["socketHost"] != null)
        {
            GameSocket.host = (string)settings["socketHost"];
        }
        if (settings["socketPort"] != null)
        {
            // The value must be numeric for this cast; otherwise the cast throws and Start stops
            // here.
            GameSocket.port = (int)settings["socketPort"];
        }

        // 资源：总是用设置里本机的资源文件夹，空值表示没有
        string assetBaseUrl = (string)settings["assetBaseUrl"];
        // Trailing separators are trimmed and exactly one '/' is added: "res//" becomes "res/",
        // and "C:\assets\" becomes "C:\assets/".
        GameContext.localAssetURL = string.IsNullOrEmpty(assetBaseUrl) ? "" : assetBaseUrl.TrimEnd('/', '\\') + "/";
        // Assets are loaded from the local folder whatever server was chosen above.
        GameContext.SetEnumProjectUrl(EnumProjectUrl.localhost);

        // 管理器和场景对象
        Loom.Initialize();
        new GameObject("HttpEventHandle").AddComponent<HttpEventHandle>();
        new GameObject("SocketEventHandle").AddComponent<SocketEventHandle>();
        new GameObject("ShareSDK").AddComponent<cn.sharesdk.unity3d.ShareSDK>();
        gameObject.AddComponent<HUmengManager>();
        gameObject.AddComponent<TopOnManager>();
        gameObject.AddComponent<WriteLogFile>();
        new GameObject("IOSCallTools").AddComponent<IOSCallTools>();
        // 微信支付回调对象（SingletonMono，取Instance即创建）
        UnityPayController payController = UnityPayController.Instance;
        // iPhone and macOS players get PurchaseManager; every other platform uses IapMgr.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            new GameObject("PurchaseManager").AddComponent<PurchaseManager>();
        }
        else
        {
            // Google Play内购（SingletonMono，取Instance即创建，Start里初始化）
            IapMgr iapMgr = IapMgr.Instance;
        }

        // 资源注册表和图集预加载
        if (!string.IsNullOrEmpty(assetBaseUrl))
        {
            // The preload runs only when an asset folder is set and the registry knows atl_ui.
            if (ResourceManager.getInfoById("atl_ui") != null)
            {
                // No callback is passed, so the login UI opens without waiting for the atlas.
                Singleton<AssetBundlePreLoad>.Instance.Preload("atl_ui");
            }
        }
        else
        {
            LogUtil.info("Assets: none (settings have no assetBaseUrl)");
        }

        // Lua is skipped or fails without stopping Start; the login UI below still opens.
        StartLua(settings);

        LogUtil.info("Login view: UILoginModule");
        Singleton<UIManager>.Instance.OpenUI("UILoginModule", true, "Login");
    }

    void Update()
    {
        TimerHeap.Tick();
    }

    /// <summary>
    /// 从luaRoot运行Lua主文件（luaMain，默认main）
    /// </summary>
    private void StartLua(JObject settings)
    {
        string luaRoot = (string)settings["luaRoot"];
        if (string.IsNullOrEmpty(luaRoot))
        {
            LogUtil.info("Lua main: none (settings have no luaRoot)");
            return;
        }
        string luaMain = (string)settings["luaMain"];
        if (string.IsNullOrEmpty(luaMain))
        {
            // With no luaMain, the module "main" is required.
            luaMain = "main";
        }
        LuaManager.Instance.SetLuaRoot(luaRoot);
        LogUtil.info("Lua main: " + Path.Combine(luaRoot, luaMain + ".lua"));
        try
        {
            // Only LuaException is caught; any other exception ends Start before the login UI
            // opens.
            LuaManager.Instance.luaEnv.DoString("require '" + luaMain + "'", "GameMain");
        }
        catch (LuaException e)
        {
            LogUtil.error("Lua main failed: " + e.Message);
        }
    }

    private JObject ReadSettings()
    {
        string path = Path.Combine(Application.streamingAssetsPath, "settings.json");
        if (!File.Exists(path))
        {
            LogUtil.error("settings.json不存在：" + path);
            return new JObject();
        }
        LogUtil.info("Settings: " + path);
        // Invalid JSON throws here and ends Start.
        return JObject.Parse(File.ReadAllText(path));
    }
}
