/*
 * Checks sign-in through ShareSDK, in-app purchases on Google Play and Apple, WeChat Pay messages,
 * battery-level events and the debug log file. The Lua functions that C# calls are replaced by
 * recorders. RecordLua installs them and resets the calls table, and Called reads back what each
 * one received, so assertions compare pipe- and semicolon-joined argument strings. Each test
 * resets the player and writes any settings the code reads. It then advances frames before
 * asserting. Tests that swap Store.Current or Player.platform put them back in a finally block, so
 * later tests start from a plain store on Android.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.StandIn;
using UnityEngine.StandIn;
using Xunit;

public class SignInAndPayTests
{
    /// <summary>
    /// Defines each Lua function path to append its arguments ("a|b|..", calls split by ";") to calls[path].
    /// </summary>
    private static void RecordLua(params string[] paths)
    {
        // Reassigning calls each time clears earlier records, which the tests rely on when they
        // call RecordLua again. The pattern splits "Module.func" into a table and a key, and both
        // parts must be letters or digits only. The extra parentheses round select keep only its
        // first value. Two calls with ("a", "b") and then ("c") give "a|b;c"; one call with no
        // arguments gives the empty string.
        LuaManager.Instance.luaEnv.DoString(@"calls = {}
            function record(path)
                local t, k = path:match('(%w+)%.(%w+)')
                _G[t] = _G[t] or {}
                _G[t][k] = function(...)
                    local a = {}
                    for i = 1, select('#', ...) do a[i] = tostring((select(i, ...))) end
                    calls[path] = (calls[path] and calls[path] .. ';' or '') .. table.concat(a, '|')
                end
            end");
        foreach (string path in paths)
        {
            // The path is spliced between single quotes, so it must not contain one.
            LuaManager.Instance.luaEnv.DoString("record('" + path + "')");
        }
    }

    private static string Called(string path)
    {
        // A function that was never called leaves its entry nil, which arrives here as null.
        return (string)LuaManager.Instance.luaEnv.DoString("return calls['" + path + "']")[0];
    }

    /// <summary>
    /// Writes sharesdk.json, makes the ShareSDK object and opens the login view as GameMain does.
    /// </summary>
    private static GameObject OpenLogin(string sharesdkJson)
    {
        Player.Reset();
        // A fresh folder for each call keeps one test's sharesdk.json from reaching the next.
        string dir = Path.Combine(Path.GetTempPath(), "signin-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // Null writes no file at all, which the refusal test uses for a device with no client
        // installed.
        if (sharesdkJson != null)
        {
            File.WriteAllText(Path.Combine(dir, "sharesdk.json"), sharesdkJson);
        }
        Player.streamingAssetsPath = dir;
        new GameObject("ShareSDK").AddComponent<ShareSDK>();
        // The recorders are installed after the reset and before the view opens, so every call to
        // OpenLogin also empties calls.
        RecordLua("UILoginModule.SaveID", "UILoginModule.SaveQQID", "UILoginModule.SaveFaceBookID");
        Singleton<UIManager>.Instance.OpenUI("UILoginModule", true, "Login");
        // One frame lets OpenUI finish before the view's object is looked up.
        Player.Tick();
        return Singleton<UIManager>.Instance.GetUIGameObject("UILoginModule");
    }

    /// <summary>
    /// AUTH and ANSWER are placeholders that each test replaces. The WeChat user name is a JSON
    /// string holding braces, quotes and a colon, and the assertions expect it to reach Lua as
    /// Nick, just as Q:Q reaches it as QQ.
    /// </summary>
    private const string WeChat = @"""WeChat"": { ""authorized"": AUTH, ""openID"": ""o1"", ""unionID"": ""u1"", ""token"": ""t1"",
        ""userName"": ""{\""Ni:ck\""}"", ""userIcon"": ""i1"" }";
    private const string QQ = @"""QQ"": { ""answer"": ""ANSWER"", ""userID"": ""q1"", ""token"": ""t2"", ""userName"": ""Q:Q"", ""userIcon"": ""i2"" }";

    [Fact]
    public void SignInWithWeChatQQAndFacebook()
    {
        // WeChat installed, not authorized: the click authorizes, and next frame the account reaches Lua.
        GameObject login = OpenLogin("{" + WeChat.Replace("AUTH", "false") + "," + QQ.Replace("ANSWER", "Success")
            + @", ""Facebook"": { ""token"": ""f0"", ""userName"": ""fb"", ""userIcon"": ""i0"" } }");
        ShareSDK sdk = GameObject.Find("ShareSDK").GetComponent<ShareSDK>();
        Player.Click(DisplayUtil.GetChild(login, "WeChat"));
        // The click alone records nothing while WeChat is unauthorized. One frame later the
        // account arrives as openID, unionID, token, name and icon, in that order.
        Assert.Null(Called("UILoginModule.SaveID"));
        Player.Tick();
        Assert.Equal("o1|u1|t1|Nick|i1", Called("UILoginModule.SaveID"));
        Assert.True(sdk.IsAuthorized(PlatformType.WeChat));

        // QQ reaches SaveQQID with userID, token, name and icon.
        Player.Click(DisplayUtil.GetChild(login, "QQ"));
        Player.Tick();
        // QQ records carry no openID or unionID: only userID, token, name and icon.
        Assert.Equal("q1|t2|QQ|i2", Called("UILoginModule.SaveQQID"));

        // Facebook has no button: its answers come through the handlers.
        sdk.authHandler(1, ResponseState.Success, PlatformType.Facebook, null);
        Hashtable user = new Hashtable { { "token", "f1" }, { "userName", "F\"b" }, { "userIcon", "i3" } };
        sdk.showUserHandler(2, ResponseState.Success, PlatformType.Facebook, user);
        Assert.Equal("f0|fb|i0;f1|Fb|i3", Called("UILoginModule.SaveFaceBookID"));

        // The user-info answer of WeChat also drops lone surrogates from the name.
        Hashtable wechatUser = new Hashtable { { "openid", "o2" }, { "unionid", "u2" }, { "nickname", "W\ud800e" }, { "token", "t3" }, { "icon", "i4" } };
        // The WeChat Hashtable uses lower-case keys and icon, and its record is appended after the
        // one from the click in the same field order.
        sdk.showUserHandler(3, ResponseState.Success, PlatformType.WeChat, wechatUser);
        Assert.Equal("o1|u1|t1|Nick|i1;o2|u2|t3|We|i4", Called("UILoginModule.SaveID"));

        // Already authorized: straight to SaveID, in the same frame.
        login = OpenLogin("{" + WeChat.Replace("AUTH", "true") + "}");
        Player.Click(DisplayUtil.GetChild(login, "WeChat"));
        Assert.Equal("o1|u1|t1|Nick|i1", Called("UILoginModule.SaveID"));
    }

    [Fact]
    public void SignInRefusedWithoutClientAndOnFailure()
    {
        // No sharesdk.json: no client; the pop-up says so and Lua hears nothing.
        GameObject login = OpenLogin(null);
        Player.Click(DisplayUtil.GetChild(login, "WeChat"));
        // Four frames give the pop-up time to open before its Content1 text is read.
        Player.Run(4);
        GameObject pop = Singleton<UIManager>.Instance.GetUIGameObject("UIPopWindow");
        Assert.Equal("您的设备没有安装微信,请安装微信后再登录。", DisplayUtil.GetChildComponent<UnityEngine.UI.Text>(pop, "Content1").text);
        Assert.Null(Called("UILoginModule.SaveID"));

        // A failed or cancelled authorization cancels it and clears playerInfo.
        foreach (string answer in new[] { "Fail", "Cancel" })
        {
            // Each answer gets a fresh login view, and playerInfo is set to "old" first, so an
            // empty value afterwards shows that this pass cleared it.
            login = OpenLogin("{" + QQ.Replace("ANSWER", answer) + "}");
            PlayerPrefs.SetString("playerInfo", "old");
            Player.Click(DisplayUtil.GetChild(login, "QQ"));
            Player.Tick();
            Assert.Equal("", PlayerPrefs.GetString("playerInfo"));
            Assert.False(GameObject.Find("ShareSDK").GetComponent<ShareSDK>().IsAuthorized(PlatformType.QQ));
            Assert.Null(Called("UILoginModule.SaveQQID"));
        }
    }

    /// <summary>
    /// A store that records each purchase "id:payload" and, when paid, what the game answered.
    /// </summary>
    private class TestStore : Store
    {
        /// <summary>
        /// False leaves purchases unpaid; true makes IsPaid approve them.
        /// </summary>
        public bool paid;
        public List<string> bought = new List<string>();
        public List<PurchaseProcessingResult> results = new List<PurchaseProcessingResult>();

        /// <summary>
        /// Records each product the store is asked to check, so tests can count purchases and see
        /// which product each number selected.
        /// </summary>
        public override bool IsPaid(Product product, string payload)
        {
            bought.Add(product.definition.id + ":" + payload);
            return paid;
        }

        /// <summary>
        /// In these tests this runs only for paid purchases: after the unpaid runs, results is
        /// still empty.
        /// </summary>
        public override void Processed(Product product, PurchaseProcessingResult result)
        {
            results.Add(result);
        }
    }

    private static string GoogleResult(string id, string order)
    {
        // The trailing bar is RecordLua's separator before a second argument, so the expected
        // record is the receipt JSON followed by an empty signature. GoogleResult("a", "o1") gives
        // {"productId":"a","payload":"o1"}|.
        return "{\"productId\":\"" + id + "\",\"payload\":\"" + order + "\"}|";
    }

    [Fact]
    public void GooglePlayPurchase()
    {
        Player.Reset();
        Player.platform = RuntimePlatform.Android;
        RecordLua("UICostMoneyModule.GooglePayResultHttp");
        TestStore store = new TestStore();
        Store.Current = store;
        try
        {
            IapMgr iap = IapMgr.Instance;
            // Bought before the store has initialized. After three frames the store is ready, but
            // this purchase was not kept.
            iap.BuyGoods(1, "early");
            Player.Run(3);
            Assert.True(iap.IsInitialized());
            Assert.Empty(store.bought);

            string[] ids = { "tiandao.gongde.600", "tiandao.gongde.1200", "tiandao.gongde.3000", "tiandao.gongde.6800",
                "tiandao.gongde.9800", "tiandao.gongde.12800", "tiandao.gongde.32800", "tiandao.gongde.64800", "tiandao.yueka.300" };
            // Numbers 1 to 8 select the eight gongde products in list order and 99 selects
            // tiandao.yueka.300. The 0 and 9 below select nothing, so nine purchases are expected.
            int[] numbers = { 1, 2, 3, 4, 5, 6, 7, 8, 99 };
            List<string> expected = new List<string>();
            for (int i = 0; i < ids.Length; i++)
            {
                iap.BuyGoods(numbers[i], "o" + numbers[i]);
                expected.Add(GoogleResult(ids[i], "o" + numbers[i]));
            }
            iap.BuyGoods(0, "x");
            iap.BuyGoods(9, "x");
            // One frame is enough for every queued purchase to be answered.
            Player.Tick();
            Assert.Equal(9, store.bought.Count);
            // Unpaid: each answer reaches Lua with the receipt's json and signature.
            Assert.Equal(string.Join(";", expected), Called("UICostMoneyModule.GooglePayResultHttp"));

            // Paid: ProcessPurchase hands the same to Lua and answers Complete.
            RecordLua("UICostMoneyModule.GooglePayResultHttp");
            store.paid = true;
            iap.BuyGoods(3, "p3");
            Player.Tick();
            Assert.Equal(GoogleResult("tiandao.gongde.3000", "p3"), Called("UICostMoneyModule.GooglePayResultHttp"));
            Assert.Equal(new[] { PurchaseProcessingResult.Complete }, store.results);
        }
        finally
        {
            Store.Current = new Store();
        }
    }

    [Fact]
    public void FirstPurchaseFromLuaGoesThroughTheStartsStore()
    {
        Player.Reset();
        RecordLua("UICostMoneyModule.GooglePayResultHttp");
        // No Store.Current is set here. After three frames of GameMain, a purchase started from
        // Lua through CS.IapMgr reaches the recorder, with 4 mapped to tiandao.gongde.6800.
        new GameObject("GameMain").AddComponent<GameMain>();
        Player.Run(3);
        LuaManager.Instance.luaEnv.DoString("CS.IapMgr.Instance:BuyGoods(4, 'A1')");
        Player.Tick();
        Assert.Equal(GoogleResult("tiandao.gongde.6800", "A1"), Called("UICostMoneyModule.GooglePayResultHttp"));
    }

    [Fact]
    public void ApplePurchaseAndRestore()
    {
        Player.Reset();
        Player.platform = RuntimePlatform.IPhonePlayer;
        RecordLua("UICostMoneyModule.ApplePayResultHttp");
        List<string> logs = new List<string>();
        // Logs are captured because the restore reports only through them.
        Application.LogCallback onLog = (condition, stack, type) => logs.Add(condition);
        Application.logMessageReceived += onLog;
        TestStore store = new TestStore();
        Store.Current = store;
        try
        {
            PurchaseManager manager = new GameObject("PurchaseManager").AddComponent<PurchaseManager>();
            // Two frames let the manager initialize before buying.
            Player.Run(2);
            manager.BuyGoods(99, "order99");
            Player.Run(3);
            Assert.Equal(new[] { "tiandao.yueka.300:order99" }, store.bought);
            // Apple receipts are empty.
            Assert.Equal("", Called("UICostMoneyModule.ApplePayResultHttp"));

            // Restoring logs that it continues but buys nothing new, so bought still has one
            // entry.
            manager.RestorePurchases();
            Player.Run(3);
            Assert.Contains(logs, l => l.StartsWith("RestorePurchases continuing: True"));
            Assert.Single(store.bought);

            // On Android nothing is bought.
            Player.Reset();
            Player.platform = RuntimePlatform.Android;
            // A manager created under Android: after three frames the recording store still has
            // only the earlier iPhone purchase.
            manager = new GameObject("PurchaseManager").AddComponent<PurchaseManager>();
            manager.BuyGoods(1, "order1");
            Player.Run(3);
            Assert.Single(store.bought);
        }
        finally
        {
            Store.Current = new Store();
            Application.logMessageReceived -= onLog;
            Player.platform = RuntimePlatform.Android;
        }
    }

    [Fact]
    public void WeChatPayMessages()
    {
        Player.Reset();
        RecordLua("GameHelper.WXPayCancel", "GameHelper.WXPaySuccess", "GameHelper.WXPayError");
        // Starting the payment records one WXPayCancel with no arguments, but only after a frame.
        UnityPayController.Instance.StartWXPay("prepay", "Sign=WXPay", "nonce", "1700000000", "sign");
        Assert.Null(Called("GameHelper.WXPayCancel"));
        Player.Tick();
        Assert.Equal("", Called("GameHelper.WXPayCancel"));

        // Each message goes to the method of that name on the object named UnityPayController.
        Player.UnitySendMessage("UnityPayController", "wxPayOk", "ok");
        Player.UnitySendMessage("UnityPayController", "wxPayError", "err");
        foreach (string method in new[] { "payFail", "payCancel", "paySuccess", "payDebug" })
        {
            Player.UnitySendMessage("UnityPayController", method, "x");
        }
        // An empty string means exactly one call with no arguments, since two such calls would
        // record ";". So wxPayOk and wxPayError made one call each, and none of the four other
        // messages added a call to these three.
        Assert.Equal("", Called("GameHelper.WXPaySuccess"));
        Assert.Equal("", Called("GameHelper.WXPayError"));
        Assert.Equal("", Called("GameHelper.WXPayCancel"));
    }

    [Fact]
    public void BatteryLevelReachesEachListener()
    {
        Player.Reset();
        new GameObject("IOSCallTools").AddComponent<IOSCallTools>();
        List<object> heard = new List<object>();
        System.Action<object> first = level => heard.Add("1:" + level);
        System.Action<object> second = level => heard.Add("2:" + level);
        Dispatcher.addEventListener(EventName.GetBatteryLevel, first);
        Dispatcher.addEventListener(EventName.GetBatteryLevel, second);
        // Both listeners hear 80, first before second. After first is removed, only second hears
        // 75.
        Player.UnitySendMessage("IOSCallTools", "GetBatteryLevel", "80");
        Dispatcher.removeEventListener(EventName.GetBatteryLevel, first);
        Player.UnitySendMessage("IOSCallTools", "GetBatteryLevel", "75");
        Dispatcher.removeEventListener(EventName.GetBatteryLevel, second);
        Assert.Equal(new object[] { "1:80", "2:80", "2:75" }, heard);
    }

    [Fact]
    public void LogFileFromStartToQuit()
    {
        Player.Reset();
        new GameObject("GameMain").AddComponent<GameMain>();
        // One frame lets GameMain set up the trace log before anything is logged.
        Player.Tick();
        Debug.Log("traced line");
        Application.Quit();
        Debug.Log("after quit");
        // Lines appear in the file with a "[Log] " prefix, and nothing logged after
        // Application.Quit is written.
        string text = File.ReadAllText(Path.Combine(Application.persistentDataPath, "DebugTrace.log"));
        Assert.Contains("[Log] traced line", text);
        Assert.DoesNotContain("after quit", text);
    }
}
