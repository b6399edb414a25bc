/*
 * Runs GameMain end to end from a settings.json placed in a temporary streaming-assets folder.
 * Start resets the player, writes the settings, records every log message while frames run one at
 * a time, and stops early once the done check holds. It then unhooks its listener and returns the
 * messages. The test uses it twice: once with a Lua main that talks to the test server over HTTP
 * and TCP, and once with only an asset folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class StartTests
{
    /// <summary>
    /// GameMain under the player with a streaming-assets folder holding these settings; the log it writes.
    /// </summary>
    static List<string> Start(string settings, int frames, Func<bool> done = null)
    {
        Player.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "settings.json"), settings);
        Player.streamingAssetsPath = dir;
        List<string> log = new List<string>();
        Application.LogCallback record = (message, stack, type) => log.Add(message);
        Application.logMessageReceived += record;
        new GameObject("GameMain").AddComponent<GameMain>();
        // The done check runs before each frame, so frames is only an upper bound; a check that
        // never holds uses the full count.
        for (int i = 0; i < frames && (done == null || !done()); i++)
        {
            Player.Run(1);
        }
        Application.logMessageReceived -= record;
        return log;
    }

    [Fact]
    public void StartRunsLuaMainAgainstTheServerAndOpensLogin()
    {
        string lua = Path.Combine(Path.GetTempPath(), "start-lua-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(lua);
        // The script registers both listeners before sending, and the handlers store the replies
        // in globals that the test reads back.
        File.WriteAllText(Path.Combine(lua, "main.lua"), @"
            local c = CS.LuaController.instance()
            c:AddHttpServerListener('start/ping', function(msg) StartHttp = msg end)
            c:AddGateServerListener(9801, function(msg) StartSocket = msg end)
            c:SendHttpRequest('start/ping', '{""Hello"":""http""}', '')
            c:SendGateNetPacket(9801, 'hello socket', 0)");
        // JsonConvert.ToString quotes and escapes the path, which matters for backslashes in
        // Windows temp paths. The ports come from the server started once per test process.
        string settings = "{ \"httpBaseUrl\": \"http://127.0.0.1:" + TestGameServer.HttpPort + "/\", "
            + "\"socketHost\": \"127.0.0.1\", \"socketPort\": " + TestGameServer.TcpPort + ", "
            + "\"luaRoot\": " + Newtonsoft.Json.JsonConvert.ToString(lua) + ", \"luaMain\": \"main\" }";
        XLua.LuaTable g = LuaManager.Instance.luaEnv.Global;
        List<string> log = Start(settings, 300, () => g.Get<string>("StartHttp") != null && g.Get<string>("StartSocket") != null);

        Assert.Contains("GameMain start", log);
        Assert.Contains("Lua main: " + Path.Combine(lua, "main.lua"), log);
        Assert.Contains("\"Hello\":\"http\"", g.Get<string>("StartHttp"));
        // The HTTP reply echoes the request body and adds "Status":100.
        Assert.Contains("\"Status\":100", g.Get<string>("StartHttp"));
        Assert.Equal("hello socket", g.Get<string>("StartSocket"));
        Assert.True(Singleton<UIManager>.Instance.GetUIGameObject("UILoginModule").activeSelf);
        Assert.NotNull(GameObject.Find("GameMain").GetComponent<HUmengManager>());

        // Without luaRoot it says so and still opens the login view; the asset folder's "atl_ui" is preloaded.
        string assets = Path.Combine(Path.GetTempPath(), "start-assets-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(assets, "config"));
        File.WriteAllText(Path.Combine(assets, "config", "Q_AssetRegisterData.json"), "{ \"atl_ui\": \"atl_ui.ab\" }");
        File.WriteAllText(Path.Combine(assets, "atl_ui.ab"), "[\"icon_a\"]");
        // Saved because this run passes an assetBaseUrl, and put back right after so other tests
        // keep their own folder.
        string oldFolder = GameContext.localAssetURL;
        log = Start("{ \"assetBaseUrl\": " + Newtonsoft.Json.JsonConvert.ToString(assets) + " }", 30,
            () => Singleton<AssetBundlePreLoad>.Instance.GetGameObject("atl_ui") != null);
        GameContext.localAssetURL = oldFolder;
        Assert.Contains("Lua main: none (settings have no luaRoot)", log);
        Assert.True(Singleton<UIManager>.Instance.GetUIGameObject("UILoginModule").activeSelf);
        Assert.NotNull(Singleton<AssetBundlePreLoad>.Instance.GetGameObject("atl_ui").GetComponent<SpriteData>().GetSprite("icon_a"));
        Player.Reset();
    }
}
