using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>UI manager, views, pop-ups, toasts, Lua button handlers and image/asset loading.</summary>
public class UiTests
{
    /// <summary>
    /// Holds the asset URL that was in place before AssetFolder replaced it; tests write it back as
    /// their last step.
    /// </summary>
    static string OldAssets;

    /// <summary>
    /// Runs the chunk in the shared Lua environment and returns its results; tests read element 0.
    /// For example, Lua("return #Btn.log")[0] yields a Lua integer, which is why it is compared
    /// with 0L.
    /// </summary>
    static object[] Lua(string chunk)
    {
        return LuaManager.Instance.luaEnv.DoString(chunk);
    }

    /// <summary>
    /// Publishes a C# object as a Lua global, so a chunk can use it by name: Set("btn", btn) lets
    /// the chunk pass btn to AddClick.
    /// </summary>
    static void Set(string name, object value)
    {
        LuaManager.Instance.luaEnv.Global.Set(name, value);
    }

    /// <summary>A local asset folder: the registry (id -> ab/id.ab) and one bundle per id holding the given names.</summary>
    static string AssetFolder(params string[] bundles)
    {
        // The trailing slash lets every later path be built by plain concatenation, as in dir +
        // "config".
        string dir = Directory.CreateTempSubdirectory("ui_assets").FullName + "/";
        Directory.CreateDirectory(dir + "config");
        Directory.CreateDirectory(dir + "ab");
        var register = new Dictionary<string, string>();
        foreach (string b in bundles)
        {
            // Each spec is "id:name1,name2". For "atl_ui:star", names[0] is "atl_ui" and
            // ab/atl_ui.ab holds the JSON array ["star"]. A spec without a colon throws
            // IndexOutOfRangeException at names[1].
            string[] names = b.Split(':');
            // Registry paths are relative to the folder; a repeated id keeps only its last entry.
            register[names[0]] = "ab/" + names[0] + ".ab";
            File.WriteAllText(dir + "ab/" + names[0] + ".ab", Newtonsoft.Json.JsonConvert.SerializeObject(names[1].Split(',')));
        }
        // The registry is written once, after the loop, so it lists every id given.
        File.WriteAllText(dir + "config/Q_AssetRegisterData.json", Newtonsoft.Json.JsonConvert.SerializeObject(register));
        // Saved before overwriting so the caller can restore it; the caller must restore it after
        // deleting the returned folder.
        OldAssets = GameContext.localAssetURL;
        GameContext.localAssetURL = dir;
        GameContext.SetEnumProjectUrl(EnumProjectUrl.localhost);
        return dir;
    }

    /// <summary>
    /// Advances exactly the given number of frames with no sleeping, for work that is driven only
    /// by frames.
    /// </summary>
    static void Ticks(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Player.Tick();
        }
    }

    /// <summary>Ticks frames (with small sleeps for loads on other threads) until done, at most 5 seconds.</summary>
    static void WaitUntil(Func<bool> done)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        // The condition is checked before each tick, so nothing runs if it already holds. On
        // timeout the method returns quietly and the test's following asserts report the failure.
        while (!done() && clock.ElapsedMilliseconds < 5000)
        {
            Player.Tick();
            System.Threading.Thread.Sleep(10);
        }
    }

    [Fact]
    public void LuaButtonHandlers()
    {
        Player.Reset();
        GameObject btn = new GameObject("Btn");
        Set("btn", btn);
        // Two click handlers are added to the same object, yet the expected log below holds click
        // but not click2, so only the first registered click handler runs.
        Lua(@"Btn = { log = {} }
            local lc = CS.LuaController.instance()
            local function rec(tag) return function(go) table.insert(Btn.log, tag .. ':' .. go.name) end end
            lc:AddClick(btn, rec('click')) lc:AddClick(btn, rec('click2'))
            lc:AddBtnDown(btn, rec('down')) lc:AddBtnUp(btn, rec('up'))
            lc:AddBtnEnter(btn, rec('enter')) lc:AddBtnExit(btn, rec('exit'))");
        Player.PointerEnter(btn);
        Player.Click(btn);
        Player.PointerExit(btn);
        // The expected order is enter, down, up, click, exit: Player.Click produces down, up and
        // then click.
        Assert.Equal("enter:Btn down:Btn up:Btn click:Btn exit:Btn", Lua("return table.concat(Btn.log, ' ')")[0]);

        Lua(@"local lc = CS.LuaController.instance()
            lc:RemoveClick(btn) lc:RemoveBtnDown(btn) lc:RemoveBtnUp(btn) lc:RemoveBtnEnter(btn) lc:RemoveBtnExit(btn)
            Btn.log = {}");
        Player.PointerEnter(btn);
        Player.Click(btn);
        Player.PointerExit(btn);
        // After every Remove call, the same pointer sequence leaves the log empty.
        Assert.Equal(0L, Lua("return #Btn.log")[0]);
    }

    [Fact]
    public void ImagesAndAssetsFromLua()
    {
        Player.Reset();
        var errors = new List<string>();
        // Only error-level messages are kept, and their text is matched exactly by the Contains
        // checks below.
        Application.LogCallback onLog = (c, s, t) => { if (t == LogType.Error) errors.Add(c); };
        Application.logMessageReceived += onLog;
        string dir = AssetFolder("atl_ui:star", "gem:gem", "mat:mat", "hero_anim:hero_anim", "portrait:portrait");
        string png = dir + "p.png";
        // A 3x2 PNG, so a width of 3 tells these sprites apart from the 4x4 Resources icon.
        File.WriteAllBytes(png, new Texture2D(3, 2).EncodeToPNG());
        // Written under Resources in the test's base directory so GetSprite can find it by name
        // without an extension; it is deleted once the loads have finished.
        string resPng = Path.Combine(AppContext.BaseDirectory, "Resources", "ui_test_icon.png");
        File.WriteAllBytes(resPng, new Texture2D(4, 4).EncodeToPNG());
        var img = new Image[6];
        for (int i = 0; i < img.Length; i++)
        {
            img[i] = new GameObject("Img" + i).AddComponent<Image>();
            Set("img" + i, img[i]);
        }
        var sr = new GameObject("Sr").AddComponent<SpriteRenderer>();
        var anim = new GameObject("Anim").AddComponent<Animator>();
        Set("sr", sr);
        Set("anim", anim);
        Set("png", png);

        // Without the atlas: sprites, material and animator come from their bundles.
        Lua(@"A = {}
            local lc = CS.LuaController.instance()
            lc:LoadImage('file://' .. png, img0) lc:LoadImage(png, img1)
            A.res = lc:GetSprite('ui_test_icon')
            lc:loadTexture('gem', img2) lc:loadTexture1('gem', img3) lc:loadTexture2('gem', sr)
            lc:loadTexture('nosuch', img4)
            lc:loadMaterial('mat', img2)
            lc:loadAnimator('Hero_Anim', anim)
            lc:loadTexture3('portrait', function(sp) A.portrait = sp end)");
        WaitUntil(() => img[1].sprite != null && img[0].sprite != null && Lua("return A.portrait")[0] != null);
        File.Delete(resPng);
        Assert.Equal(new[] { 3, 3 }, new[] { img[0].sprite.texture.width, img[1].sprite.texture.width });
        Assert.Equal(4, ((Sprite)Lua("return A.res")[0]).texture.width);
        Assert.Equal("gem", img[2].sprite.name);
        Assert.Equal("gem", img[3].sprite.name);
        // A sizeDelta of (1,1) on img3 is what distinguishes loadTexture1 from loadTexture, which
        // is given the same sprite.
        Assert.Equal(new Vector2(1, 1), img[3].rectTransform.sizeDelta);
        // Without the atlas, loadTexture2 leaves the SpriteRenderer empty and logs the atlas error
        // checked next.
        Assert.Null(sr.sprite);
        Assert.Contains("atlas is null !!", errors);
        // An id missing from the registry leaves the image unchanged and logs an error that names
        // the id.
        Assert.Null(img[4].sprite);
        Assert.Contains("资源为空 !!name：nosuch", errors);
        Assert.Equal("mat", img[2].material.name);
        // The animator is requested as 'Hero_Anim' but found under the lowercase registry id.
        Assert.Equal("hero_anim", anim.runtimeAnimatorController.name);
        Assert.Equal("portrait", ((Sprite)Lua("return A.portrait")[0]).name);

        // With the "atl_ui" atlas: its sprites at once; a sprite it lacks from the sprite's bundle.
        Singleton<AssetBundlePreLoad>.Instance.Preload("atl_ui");
        // Waits until the preloaded atlas object exists; only then do the star sprites resolve
        // without polling.
        WaitUntil(() => Singleton<AssetBundlePreLoad>.Instance.GetGameObject("atl_ui") != null);
        Lua(@"local lc = CS.LuaController.instance()
            lc:loadTexture('star', img4) lc:loadTexture1('star', img5) lc:loadTexture2('gem', sr)
            lc:UnloadTexture3Budle('portrait')");
        Assert.Equal("star", img[4].sprite.name);
        Assert.Equal("star", img[5].sprite.name);
        // gem is not in the atlas, so the SpriteRenderer is still filled later, from the gem
        // bundle.
        WaitUntil(() => sr.sprite != null);
        Assert.Equal("gem", sr.sprite.name);
        var portrait = (AssetBundleInfo)ResourceManager.getInfoById("portrait");
        // After UnloadTexture3Budle the portrait bundle reports not loaded, and its sprite can no
        // longer be loaded from it.
        Assert.False(portrait.isLoaded);
        Assert.Null(portrait.assetBundle.LoadAsset<Sprite>("portrait"));
        Application.logMessageReceived -= onLog;
        Directory.Delete(dir, true);
        GameContext.localAssetURL = OldAssets;
    }

    [Fact]
    public void UiManagerAndLuaView()
    {
        Player.Reset();
        Lua(@"UILoadModule = { log = {} }
            for _, f in ipairs({ 'Awake', 'Start', 'OnEnable', 'OnDisable', 'OnDestroy' }) do
                UILoadModule[f] = function(go) table.insert(UILoadModule.log, f .. ':' .. go.name) end
            end
            function UILoadModule.SetUI(a, b) UILoadModule.params = a .. b end");
        UIManager ui = Singleton<UIManager>.Instance;
        // The two trailing arguments reach the Lua SetUI as a and b, giving "pq" once the view is
        // ready.
        ui.OpenUI("UILoadModule", true, "p", "q");
        BaseUI view = ui.GetUI<BaseUI>("UILoadModule");
        GameObject go = ui.GetUIGameObject("UILoadModule");
        Assert.Equal(EnumObjectState.Loading, view.State);
        // A view opened this way goes under the layer object named Normal.
        Assert.Equal("Normal", go.transform.parent.name);
        // Two ticks move the view from Loading to Ready and run Awake, OnEnable and Start in that
        // order.
        Ticks(2);
        Assert.Equal(EnumObjectState.Ready, view.State);
        Assert.Equal("pq", Lua("return UILoadModule.params")[0]);
        Assert.Equal("Awake:UILoadModule OnEnable:UILoadModule Start:UILoadModule", Lua("return table.concat(UILoadModule.log, ' ')")[0]);

        // Opening again shows the same view; hide disables it.
        view.hide();
        Assert.False(go.activeSelf);
        Assert.Equal(EnumObjectState.Disable, view.State);
        ui.OpenUI("UILoadModule", true);
        Assert.Same(go, ui.GetUIGameObject("UILoadModule"));
        Assert.True(go.activeSelf);
        // Opening with false creates the view but leaves its object inactive.
        ui.OpenUI("UIMsgModule", false);
        Assert.False(ui.GetUIGameObject("UIMsgModule").activeSelf);
        ui.LayerChange(go, EnumLayer.PopWindow);
        Assert.Equal("PopWindow", go.transform.parent.name);

        // Close: Release (Closing, then None), then the object goes.
        var states = new List<EnumObjectState>();
        // Attached only now, so only the transitions caused by CloseUI are recorded.
        view.StateChange += (s, n, o) => states.Add(n);
        ui.CloseUI("UILoadModule");
        Player.Tick();
        Assert.Equal(new[] { EnumObjectState.Closing, EnumObjectState.None }, states);
        Assert.Null(ui.GetUIGameObject("UILoadModule"));
        // The tail is, in order, the disable from hide, the enable from reopening, then the
        // disable and destroy from closing.
        Assert.EndsWith("OnDisable:UILoadModule OnEnable:UILoadModule OnDisable:UILoadModule OnDestroy:UILoadModule",
            (string)Lua("return table.concat(UILoadModule.log, ' ')")[0]);

        ui.OpenUI("UIPopWindow", false);
        ui.OpenUI("UILoadModule", false);
        // Closes every open view except the named one; the objects are gone after the next tick.
        ui.CloseUIAllAndBao("UIMsgModule");
        Player.Tick();
        Assert.NotNull(ui.GetUIGameObject("UIMsgModule"));
        Assert.Null(ui.GetUIGameObject("UIPopWindow"));
        Assert.Null(ui.GetUIGameObject("UILoadModule"));
        // Clears the global so that later tests opening UILoadModule use the table they define
        // themselves.
        Lua("UILoadModule = nil");
    }

    [Fact]
    public void LuaViewUpdateRunsEachFrame()
    {
        Player.Reset();
        // Update receives the view's object once per frame, so two ticks append its name twice.
        Lua("UILoadModule = { frames = '' }; function UILoadModule.Update(go) UILoadModule.frames = UILoadModule.frames .. go.name .. ';' end");
        Singleton<UIManager>.Instance.OpenUI("UILoadModule", true);
        Ticks(2);
        Assert.Equal("UILoadModule;UILoadModule;", Lua("return UILoadModule.frames")[0]);
        Lua("UILoadModule = nil");
    }

    [Fact]
    public void PopUpsCallTheirCallbacksOnce()
    {
        Player.Reset();
        int ok1 = 0, ok2 = 0, cancel = 0;
        // The pop-up needs two ticks to load before its children can be read.
        GameController.popwin.ShowProgram1("one button", () => ok1++);
        Ticks(2);
        GameObject pop = Singleton<UIManager>.Instance.GetUIGameObject("UIPopWindow");
        Assert.Equal("PopWindow", pop.transform.parent.name);
        Assert.Equal("one button", DisplayUtil.GetChildComponent<Text>(pop, "Content1").text);
        Assert.True(DisplayUtil.GetChild(pop, "Program1").activeSelf);
        Assert.False(DisplayUtil.GetChild(pop, "Program2").activeSelf);
        // Confirming hides the window; the same object is reused by the ShowProgram2 calls below.
        Player.Click(DisplayUtil.GetChild(pop, "ConfirmBtn1"));
        Assert.False(pop.activeSelf);

        GameController.popwin.ShowProgram2("two buttons", () => ok2++, () => cancel++);
        Assert.True(pop.activeSelf);
        Assert.Equal("two buttons", DisplayUtil.GetChildComponent<Text>(pop, "Content2").text);
        Assert.False(DisplayUtil.GetChild(pop, "Program1").activeSelf);
        Player.Click(DisplayUtil.GetChild(pop, "CanCelBtn2"));
        Assert.False(pop.activeSelf);
        // A null cancel callback is accepted.
        GameController.popwin.ShowProgram2("again", () => ok2++, null);
        Player.Click(DisplayUtil.GetChild(pop, "ConfirmBtn2"));
        // The second click on the already hidden window does not call ok again, so the final
        // counts are 1, 1, 1.
        Player.Click(DisplayUtil.GetChild(pop, "ConfirmBtn2"));
        Assert.Equal(new[] { 1, 1, 1 }, new[] { ok1, ok2, cancel });
    }

    /// <summary>
    /// Returns direct children named MsgItem2(Clone), the instances created by showMsg2; items from
    /// showMsg are left out.
    /// </summary>
    static List<GameObject> Items(GameObject module)
    {
        var items = new List<GameObject>();
        for (int i = 0; i < module.transform.childCount; i++)
        {
            if (module.transform.GetChild(i).name == "MsgItem2(Clone)")
            {
                items.Add(module.transform.GetChild(i).gameObject);
            }
        }
        return items;
    }

    [Fact]
    public void ToastsRiseAndFade()
    {
        Player.Reset();
        string dir = AssetFolder("coin:coin");
        Lua("CS.MsgController():showMsg('hello')");
        GameObject module = Singleton<UIManager>.Instance.GetUIGameObject("UIMsgModule");
        // The toast object exists only after two ticks.
        Player.Tick();
        Player.Tick();
        Transform item = module.transform.Find("MsgItem(Clone)");
        Assert.Equal("hello", DisplayUtil.GetChildComponent<Text>(item.gameObject, "MsgLabel").text);
        Ticks(20);
        // After 20 ticks the toast has risen to y = 150, checked to one decimal place.
        Assert.Equal(150f, item.localPosition.y, 1);
        CanvasGroup group = DisplayUtil.GetChildComponent<CanvasGroup>(item.gameObject, "MsgSp");
        Ticks(30);
        // Thirty ticks later the alpha is about half.
        Assert.InRange(group.alpha, 0.4f, 0.6f);
        Ticks(32);
        // Uses == rather than Assert.Null because Unity's overloaded equality reports a destroyed
        // object as null.
        Assert.True(item == null);

        // Three quick showMsg2 calls come one after another, 0.3 s apart, each with its icon.
        Lua("local m = CS.MsgController() m:showMsg2('a', 'coin') m:showMsg2('b', 'coin') m:showMsg2('c', 'coin')");
        var shown = new List<string>();
        for (int i = 0; i < 30; i++)
        {
            // Each frame records the concatenated labels before ticking, so index i is the state
            // after i ticks.
            shown.Add(string.Join("", Items(module).ConvertAll(m => DisplayUtil.GetChildComponent<Text>(m, "MsgLabel").text)));
            Player.Tick();
        }
        Assert.Equal(new[] { "a", "ab", "abc" }, shown.FindAll(x => x != "").Distinct());
        // Worked numbers: "a" appears at index 0, so adding 1 gives 1. "ab" appears 10 ticks
        // later, and "abc" 10 ticks after that.
        Assert.Equal(new[] { 1, 10, 10 }, new[] { shown.IndexOf("a") + 1, shown.IndexOf("ab") - shown.IndexOf("a"), shown.IndexOf("abc") - shown.IndexOf("ab") });
        Assert.All(Items(module), m => Assert.Equal("coin", DisplayUtil.GetChildComponent<Image>(m, "itemIcon").sprite.name));

        // Hidden while a message waits in the queue, the window shows it and later ones when shown again.
        Lua("local m = CS.MsgController() m:showMsg2('d', 'coin') m:showMsg2('e', 'coin') m.mUIMsgModule:hide()");
        // One tick lets the hide take effect before 'f' is queued.
        Player.Tick();
        Lua("CS.MsgController():showMsg2('f', 'coin')");
        Ticks(20);
        var labels = Items(module).ConvertAll(m => DisplayUtil.GetChildComponent<Text>(m, "MsgLabel").text);
        Assert.Contains("e", labels);
        Assert.Contains("f", labels);
        Directory.Delete(dir, true);
        GameContext.localAssetURL = OldAssets;
    }
}
