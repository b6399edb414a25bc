/*
 * Checks config and asset loading against files written into a fresh temporary folder, and two
 * timed UI behaviours. The constructor points GameContext.localAssetURL at that folder and listens
 * to Unity's log so that error messages collect in errors. Dispose undoes both and deletes the
 * folder. xUnit builds a new instance for each test, so every test gets its own folder and its own
 * error list. Each test calls Player.Reset first, then runs frames with Player.Tick or Player.Run
 * until the loading or animation has had time to finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class ResourceTests : IDisposable
{
    private readonly string dir;
    /// <summary>
    /// A field initializer runs before the constructor body, so this captures the folder in use
    /// before the constructor replaces it.
    /// </summary>
    private readonly string oldFolder = GameContext.localAssetURL;
    private readonly List<string> errors = new List<string>();

    public ResourceTests()
    {
        // Ends with a separator because every path below is built by plain concatenation, as in
        // dir + "config/Hero.json".
        dir = Path.Combine(Path.GetTempPath(), "res_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir + "config");
        Directory.CreateDirectory(dir + "ui");
        GameContext.localAssetURL = dir;
        GameContext.SetEnumProjectUrl(EnumProjectUrl.localhost);
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        GameContext.localAssetURL = oldFolder;
        Directory.Delete(dir, true);
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        // Only errors are kept; the load-failure and missing-file messages the tests look for are
        // logged at this level.
        if (type == LogType.Error)
        {
            errors.Add(condition);
        }
    }

    [Fact]
    public void ConfigFilesLoadThroughTheConfigBag()
    {
        Player.Reset();
        File.WriteAllText(dir + "config/Hero.json", "{\"hp\":10}");
        File.WriteAllText(dir + "config/Item.json", "[1,2]");
        DataManager dm = DataManager.GetInstance();

        // Asking before any load returns null and logs the load-failure error for Hero.
        Assert.Null(dm.getStringByConfigId("Hero"));
        Assert.Contains(errors, e => e.Contains("Hero配置文件加载失败"));

        bool done = false;
        dm.onConfigLoadComplete = () => done = true;
        dm.AddConfigResource("Hero");
        dm.AddConfigResource("Item");
        dm.load();
        // Stops as soon as onConfigLoadComplete fires; ten frames is only an upper bound.
        for (int i = 0; i < 10 && !done; i++)
        {
            Player.Tick();
        }
        Assert.True(done);
        Assert.Equal("{\"hp\":10}", ((JSONInfo)dm.getStringByConfigId("Hero")).text);
        Assert.Equal("[1,2]", ((JSONInfo)dm.getStringByConfigId("Item")).text);

        // An id that was never added also gives null, but with the does-not-exist error instead.
        Assert.Null(dm.getStringByConfigId("Nope"));
        Assert.Contains(errors, e => e.Contains("Nope配置文件不存在"));
    }

    [Fact]
    public void RegisteredBundleLoadsOnceAndMissingFileReachesOnError()
    {
        Player.Reset();
        // The register maps ids to paths under the asset folder; "gone" points at a file that is
        // never written.
        File.WriteAllText(dir + "config/Q_AssetRegisterData.json",
            "{\"icon_a\":\"ui/icon_a.ab\",\"gone\":\"ui/gone.ab\",\"atl_ui\":\"ui/atl_ui.ab\",\"hero\":\"config/Hero.json\"}");
        // These bundle files hold a JSON array of names, and the assertions below find sprites by
        // exactly those names.
        File.WriteAllText(dir + "ui/icon_a.ab", "[\"icon_a\"]");
        File.WriteAllText(dir + "ui/atl_ui.ab", "[\"btn_ok\",\"btn_no\"]");

        Assert.Null(ResourceManager.getInfoById("unknown"));
        // An id whose path ends in .json comes back as a JSONInfo rather than as a bundle info.
        Assert.IsType<JSONInfo>(ResourceManager.getInfoById("hero"));
        ResourceInfo info = ResourceManager.getInfoById("icon_a");
        Assert.Same(info, ResourceManager.getInfoById("icon_a"));

        // Two callers while loading share one load: both see the same bundle.
        List<AssetBundle> got = new List<AssetBundle>();
        LoaderManager.instance().loadInfo(info, i => got.Add(((AssetBundleInfo)i).assetBundle));
        LoaderManager.instance().loadInfo(info, i => got.Add(((AssetBundleInfo)i).assetBundle));
        Player.Run(5);
        Assert.Equal(2, got.Count);
        Assert.NotNull(got[0]);
        Assert.Same(got[0], got[1]);
        Assert.NotNull(got[0].LoadAsset<Sprite>("icon_a"));

        // Once loaded, a caller is answered at once.
        LoaderManager.instance().loadInfo(info, i => got.Add(((AssetBundleInfo)i).assetBundle));
        // No frame runs before this check, so the callback ran inside loadInfo itself.
        Assert.Equal(3, got.Count);

        ResourceInfo gone = ResourceManager.getInfoById("gone");
        bool loaded = false;
        ResourceInfo failed = null;
        LoaderManager.instance().loadInfo(gone, i => loaded = true, i => failed = i);
        Player.Run(5);
        Assert.False(loaded);
        Assert.Same(gone, failed);
        Assert.False(gone.isLoaded || gone.isLoading);

        // The start's preload of the atlas.
        bool ready = false;
        Singleton<AssetBundlePreLoad>.Instance.Preload("atl_ui", () => ready = true);
        Player.Run(5);
        Assert.True(ready);
        SpriteData sd = Singleton<AssetBundlePreLoad>.Instance.GetGameObject("atl_ui").GetComponent<SpriteData>();
        // An atlas sprite is found by a name from the array; a name that is not listed gives null.
        Assert.Equal("btn_no", sd.GetSprite("btn_no").name);
        Assert.Null(sd.GetSprite("btn_x"));
    }

    [Fact]
    public void DialSettlesOnNearestStepAndTellsLua()
    {
        Player.Reset();
        LuaManager.Instance.luaEnv.DoString(
            "UIDestinyChildListModule = { aroundLevelPanel = function(n) dialSegment = n end }");
        GameObject dial = new GameObject("Dial");
        dial.AddComponent<DragAround>();
        dial.transform.position = new Vector3(360, 640, 0);

        // The dial follows the pointer round its centre: 130 degrees settles on step 3.
        Player.Drag(dial, new Vector2(460, 640), new Vector2(295.72f, 716.60f), 10);
        Player.Run(40);
        Assert.Equal(120.0, dial.transform.localEulerAngles.z, 1);
        Assert.Equal(6L, Convert.ToInt64(LuaManager.Instance.luaEnv.DoString("return dialSegment")[0]));

        // 130 degrees back gives 350, rounded to step 9, the same position as step 0.
        Player.Drag(dial, new Vector2(460, 640), new Vector2(295.72f, 563.40f), 10);
        Player.Run(40);
        float z = dial.transform.localEulerAngles.z;
        // Step 9 is 360 degrees, and Euler angles report it as near 0 or just under 360, so both
        // ends are accepted.
        Assert.True(z < 0.05f || z > 359.95f, "z " + z);
        Assert.Equal(9L, Convert.ToInt64(LuaManager.Instance.luaEnv.DoString("return dialSegment")[0]));
    }

    [Fact]
    public void MsgItemRisesFadesAndIsDestroyed()
    {
        Player.Reset();
        GameObject go = new GameObject("MsgItem");
        GameObject sp = new GameObject("MsgSp");
        sp.transform.SetParent(go.transform);
        CanvasGroup group = sp.AddComponent<CanvasGroup>();
        GameObject label = new GameObject("MsgLabel");
        label.transform.SetParent(sp.transform);
        Text text = label.AddComponent<Text>();
        MsgItem item = go.AddComponent<MsgItem>();

        item.ShowMsg("金币不足");
        Assert.Equal("金币不足", text.text);
        // After 9 frames the item is partway up its rise to 150. After 19 frames it has arrived
        // and is still fully visible.
        Player.Run(9);
        float y = go.transform.localPosition.y;
        Assert.True(y > 75 && y < 150, "y " + y);
        Player.Run(10);
        Assert.Equal(150f, go.transform.localPosition.y, 2);
        Assert.True(group.alpha > 0.95f, "alpha " + group.alpha);
        // By frame 49 it is half faded. By frame 84 it has been destroyed, and Unity's overloaded
        // == makes a destroyed object equal null.
        Player.Run(30);
        Assert.True(group.alpha > 0.3f && group.alpha < 0.7f, "alpha " + group.alpha);
        Player.Run(35);
        Assert.True(go == null);
    }
}
