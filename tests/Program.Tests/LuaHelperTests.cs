/*
 * Checks the LuaHelper static helpers and related components, mostly by calling them from Lua or
 * passing Lua functions as callbacks. Results are read back through the UI manager, Lua globals,
 * files and component state. Time moves only through Player.Tick, Player.Run and TimerHeap.Tick,
 * so each check comes after the frames its effect needs. View finds an open view by name and gives
 * null once it is closed, and G reads a Lua global, with integers read as long. Pictures are
 * written to the persistent data path and read back to check their encoding and pixel layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using cn.sharesdk.unity3d;
using Spine.Unity;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class LuaHelperTests
{
    /// <summary>
    /// Pure colours make pixel positions easy to follow after a rotation.
    /// </summary>
    static readonly Color Red = new Color(1, 0, 0, 1);
    static readonly Color Blue = new Color(0, 0, 1, 1);

    static object[] Lua(string chunk)
    {
        return LuaManager.Instance.luaEnv.DoString(chunk);
    }

    static T G<T>(string name)
    {
        return LuaManager.Instance.luaEnv.Global.Get<T>(name);
    }

    static GameObject View(string name)
    {
        return Singleton<UIManager>.Instance.GetUIGameObject(name);
    }

    [Fact]
    public void LuaFunctionsAsDelegates()
    {
        Player.Reset();
        // PoPwinShowProgram1: the Lua callback runs on confirm.
        Lua("CS.LuaHelper.PoPwinShowProgram1('hi', function() Popped = 'yes' end)");
        Player.Tick();
        Player.Tick();
        Assert.Equal("hi", DisplayUtil.GetChildComponent<Text>(View("UIPopWindow"), "Content1").text);
        // The callback waits for the confirm button; nothing runs before the click.
        Assert.Null(G<string>("Popped"));
        Player.Click(DisplayUtil.GetChild(View("UIPopWindow"), "ConfirmBtn1"));
        Assert.Equal("yes", G<string>("Popped"));

        // QuitLogin: confirm closes every view, reopens login, clears playerInfo and ends the heartbeat.
        GlobalDataScript.showLoadUI(true);
        // With the loading view open as well, the test can see that confirming closes views other
        // than the pop-up.
        PlayerPrefs.SetString("playerInfo", "p1");
        int beats = 0;
        // This heartbeat timer starts at 0 and repeats every 10. Its id is kept in
        // Defines.CheckHeart, where QuitLogin finds it.
        Defines.CheckHeart = TimerHeap.AddTimer(0, 10, () => beats++);
        Lua("CS.LuaHelper.QuitLogin('bye')");
        Player.Tick();
        Assert.Equal("bye", DisplayUtil.GetChildComponent<Text>(View("UIPopWindow"), "Content2").text);
        Player.Click(DisplayUtil.GetChild(View("UIPopWindow"), "ConfirmBtn2"));
        Player.Tick();
        Assert.Null(View("UILoadModule"));
        Assert.Null(View("UIPopWindow"));
        Assert.True(View("UILoginModule").activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("playerInfo"));
        // The id is back to 0, and below a further frame and timer pass leave beats at 0, so the
        // timer itself was deleted.
        Assert.Equal(0u, Defines.CheckHeart);
        Player.Tick();
        TimerHeap.Tick();
        Assert.Equal(0, beats);

        // GetActionScript gives an Action<object> that calls Lua.
        Lua("Mod2 = { Act = function(x) Acted = x end }");
        LuaManager.Instance.GetActionScript("Mod2.Act")("v");
        Assert.Equal("v", G<string>("Acted"));

        // DragUI.ClickEvent set from Lua gets the point.
        DragUI drag = new GameObject("Panel").AddComponent<DragUI>();
        // Global.Set exposes the component as the Lua global Drag, so Lua can assign a function to
        // its ClickEvent delegate.
        LuaManager.Instance.luaEnv.Global.Set("Drag", drag);
        Lua("Drag.ClickEvent = function(p, isClick) ClickAt = p.x .. ',' .. p.y .. ',' .. tostring(isClick) end");
        Player.Tick();
        Player.Click(drag.gameObject, new Vector2(10, 20));
        // Lua prints the float coordinates with a decimal part, 10.0 and 20.0, and isClick is true
        // for a click.
        Assert.Equal("10.0,20.0,true", G<string>("ClickAt"));
        Player.Reset();
    }

    [Fact]
    public void LuaTimersRunAfterTheirStartThenEveryInterval()
    {
        Player.Reset();
        Lua(@"Ticks = 0; Once = 0
            TickId = CS.LuaHelper.AddTimeHeap(100, 50, function() Ticks = Ticks + 1 end)
            CS.LuaHelper.AddTimeHeap(0, 0, function() Once = Once + 1 end)");
        List<string> seen = new List<string>();
        // Frames of 31.25 ms: the 100 ms start is passed at frame 4, then 150, 200 and 250 ms.
        for (int frame = 1; frame <= 12; frame++)
        {
            // Each frame advances time by 1/32 s and then runs the timers that are due, so frame n
            // ends at n × 31.25 ms.
            Player.Tick(1f / 32);
            TimerHeap.Tick();
            if (frame == 8)
            {
                // The deletion comes after this frame's TimerHeap.Tick, so the firing at 250 ms
                // still counts and frames 9 to 12 add nothing.
                Lua("CS.LuaHelper.DelTimer(TickId)");
            }
            seen.Add(G<long>("Ticks") + "/" + G<long>("Once"));
        }
        // Frame 4 ends at 125 ms, frame 5 at 156.25, frame 7 at 218.75 and frame 8 at exactly 250.
        // The (0, 0) timer fires in frame 1 only.
        Assert.Equal("0/1 0/1 0/1 1/1 2/1 2/1 3/1 4/1 4/1 4/1 4/1 4/1", string.Join(" ", seen));
    }

    [Fact]
    public void ScreenshotIsSharedOrRefusedAndPicturesRotate()
    {
        Player.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "share-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // The configuration lists two platforms, and streamingAssetsPath is pointed at its folder
        // before the share component is added.
        File.WriteAllText(Path.Combine(dir, "sharesdk.json"), "{ \"WeChat\": {}, \"Facebook\": {} }");
        Player.streamingAssetsPath = dir;
        ShareSDK sdk = new GameObject("ShareSDK").AddComponent<ShareSDK>();
        List<PlatformType> shared = new List<PlatformType>();
        // The handler records the platform type of each completed share.
        sdk.shareHandler = (id, state, type, data) => shared.Add(type);
        // GetShareSdk returns the share component just added rather than making another one.
        Assert.Same(sdk, LuaHelper.GetShareSdk());

        // Types 1 to 4 run in turn, with five frames each for the capture and the share to finish.
        foreach (int type in new[] { 1, 2, 3, 4 })
        {
            LuaHelper.CommonCaptureScreenshot(type, 1);
            Player.Run(5);
        }
        // Three of the four types reach the handler in call order; the remaining one opens the
        // pop-up with an install message instead.
        Assert.Equal(new[] { PlatformType.WeChat, PlatformType.WeChatMoments, PlatformType.Facebook }, shared);
        Assert.Equal("您的设备没有安装QQ,请安装QQ后再登录。", DisplayUtil.GetChildComponent<Text>(View("UIPopWindow"), "Content1").text);
        // The newest capture is picked by write time, because each capture writes a file and
        // others may already be in the folder.
        string shot = new DirectoryInfo(Application.persistentDataPath).GetFiles("ShotZM6Share*.png")
            .OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
        byte[] jpeg = File.ReadAllBytes(shot);
        // 0xFF 0xD8 is the JPEG start-of-image marker, so the capture holds JPEG data despite its
        // .png name.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpeg.Take(2));

        // RotationTexture turns a 2x1 picture into 1x2 and saves it.
        Texture2D pic = new Texture2D(2, 1);
        pic.SetPixel(0, 0, Red);
        pic.SetPixel(1, 0, Blue);
        string path = Path.Combine(Application.persistentDataPath, "rot.png");
        File.WriteAllBytes(path, pic.EncodeToPNG());
        string result = null;
        // RotationTexture is a coroutine run on the CoroutineController. Its callback reports
        // success, the path and the file name.
        SingletonMono<CoroutineController>.Instance.StartCoroutine(LuaHelper.RotationTexture(path, (ok, url, name) => result = ok + " " + name));
        // Frames run until the callback sets result, at most 150 of them.
        for (int i = 0; i < 150 && result == null; i++)
        {
            Player.Run(1);
        }
        Assert.Equal("True rot.png", result);
        // LoadImage replaces the 2x2 starting size with the saved image's size.
        Texture2D rotated = new Texture2D(2, 2);
        rotated.LoadImage(File.ReadAllBytes(path));
        Assert.Equal(new[] { 1, 2 }, new[] { rotated.width, rotated.height });
        // Pixel (x, y) of a picture W wide lands at (y, W - 1 - x). Red at (0,0) goes to (0,1),
        // and blue at (1,0) goes to (0,0).
        Assert.Equal(Blue, rotated.GetPixel(0, 0));
        Assert.Equal(Red, rotated.GetPixel(0, 1));
    }

    [Fact]
    public void AnalyticsSignInAndVideoAd()
    {
        Player.Reset();
        GameObject main = new GameObject("GameMain");
        main.AddComponent<HUmengManager>();
        main.AddComponent<TopOnManager>();
        Lua("CS.LuaHelper.HUmengLoginKey(2); CS.LuaHelper.PlayTopOnVideo(3)");
        Assert.Equal("onProfileSignIn(Google, WeChat登录)", Umeng.UmengAnalytics.Calls.Last());
        Assert.Equal("3", TopOn.TopOnAds.Shown.Last());
    }

    [Fact]
    public void TextAndNumberHelpers()
    {
        // GetTimeBySecond takes milliseconds and gives UTC+8.
        Assert.Equal("1970-01-01 08:00", LuaHelper.GetTimeBySecond(0));
        Assert.Equal("2023-11-15 06:13", LuaHelper.GetTimeBySecond(1700000000000));
        // The result is a permutation of 1 to 6, so sorting it gives 1 to 6 in order.
        int[] perm = LuaHelper.UseDoubleArrayToNonRepeatedRandom(6);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, perm.OrderBy(i => i));
        Assert.Equal("AZ", LuaHelper.GetUnitString(65, 90));
        Assert.Equal("", LuaHelper.GetUnitString(97, 66));
        // The last letter steps forward by one code, or back by one when false is passed.
        Assert.Equal("AC", LuaHelper.GetUnitAugment("AB"));
        Assert.Equal("AA", LuaHelper.GetUnitAugment("AB", false));
        Assert.Equal(1024f, LuaHelper.GetPowNumber(2, 10));

        // Over 40 bytes a line break goes in before the 40th byte; under it the text is only trimmed.
        Text text = new GameObject("T").AddComponent<Text>();
        // This is 30 + 15 = 45 ASCII characters, one byte each, so it is over 40.
        string longText = new string('a', 30) + new string('b', 15);
        LuaHelper.ChangeTextLength(text, longText);
        Assert.Equal(longText.Insert(39, "\n"), text.text);
        LuaHelper.ChangeTextLength(text, " short ");
        Assert.Equal("short", text.text);
    }

    [Fact]
    public void ObjectAndViewHelpers()
    {
        Player.Reset();
        GameObject go = new GameObject("Turret");
        LuaHelper.SetDirect(go, Vector3.zero, new Vector3(0, 1, 0));
        // The third argument is a precision in decimal places, which absorbs float error in the
        // angle.
        Assert.Equal(270f, go.transform.localEulerAngles.z, 3);
        LuaHelper.SetDirect(go, Vector3.zero, new Vector3(0, -1, 0));
        // Reversing the direction turns the result by 180°.
        Assert.Equal(90f, go.transform.localEulerAngles.z, 3);

        Texture2D tex = new Texture2D(3, 2);
        tex.SetPixel(0, 0, Red);
        Texture2D turned = LuaHelper.rotateTexture2D(tex);
        Assert.Equal(new[] { 2, 3 }, new[] { turned.width, turned.height });
        // The mapping is the same as RotationTexture's: red at (0,0) in a picture 3 wide ends at
        // (0, 3 - 1 - 0) = (0,2).
        Assert.Equal(Red, turned.GetPixel(0, 2));

        RectTransform rt = go.GetComponent<RectTransform>();
        LuaHelper.SetWidthAndHeight(go, 30, 40);
        Assert.Equal(new Vector2(30, 40), rt.sizeDelta);
        // A null object is accepted without an exception.
        LuaHelper.SetWidthAndHeight(null, 1, 1);
        // Axis 1 is RectTransform.Axis.Vertical, so the height becomes 50.
        LuaHelper.SetSizeWithCurrentAnchors(rt, 1, 50);
        Assert.Equal(50f, rt.rect.height);

        ToggleGroup group = go.AddComponent<ToggleGroup>();
        foreach (string name in new[] { "Tab1", "Tab2" })
        {
            Toggle t = new GameObject(name).AddComponent<Toggle>();
            t.group = group;
            t.isOn = true;
        }
        // Both toggles are turned on in turn, and the helper reports the one set last.
        Assert.Equal("Tab2", LuaHelper.GetToggleName(group));

        GameObject sound = LuaHelper.NewSoundController();
        GameObject music = sound.transform.Find("Main_Music").gameObject;
        Assert.True(music.GetComponent<AudioSource>().loop);
        // The helper returns true for the child that holds the AudioSource, and false for the root
        // and for null.
        Assert.True(LuaHelper.isNullAudioSource(music));
        Assert.False(LuaHelper.isNullAudioSource(sound));
        Assert.False(LuaHelper.isNullAudioSource(null));

        GameObject pop = LuaHelper.InstiatantPrefab("UI/UIPopWindow");
        Assert.NotNull(pop.GetComponent<UIPopWindow>());
        // An empty path gives null rather than an object.
        Assert.Null(LuaHelper.InstiatantPrefab(""));
        string wav = Path.Combine(AppContext.BaseDirectory, "Resources", "Sound", "click.wav");
        Directory.CreateDirectory(Path.GetDirectoryName(wav));
        // An empty file at this path is enough here for the helper to load the clip and return an
        // instance named after it.
        File.WriteAllBytes(wav, new byte[0]);
        Assert.Equal("click(Clone)", LuaHelper.ResLoadAudio("Sound/click").name);
        Assert.Null(LuaHelper.ResLoadAudio("Sound/none"));

        // Canvas depth: added with its raycaster, changed, removed (the object hides).
        LuaHelper.AddCanvasDepth(go, 5);
        Assert.True(go.GetComponent<Canvas>().overrideSorting);
        Assert.Equal(5, go.GetComponent<Canvas>().sortingOrder);
        LuaHelper.ChangeUIDepth(go, 0);
        // Depth 0 leaves the sorting order unchanged, while a positive depth replaces it.
        Assert.Equal(5, go.GetComponent<Canvas>().sortingOrder);
        LuaHelper.ChangeUIDepth(go, 7);
        Assert.Equal(7, go.GetComponent<Canvas>().sortingOrder);
        LuaHelper.RemoveCanvasDepth(go);
        // One frame lets the removal of the canvas and the raycaster take effect before they are
        // checked.
        Player.Tick();
        Assert.Null(go.GetComponent<Canvas>());
        Assert.Null(go.GetComponent<GraphicRaycaster>());
        Assert.False(go.activeSelf);

        // DoSize tweens the size to 42x22 in two seconds; the Spine callback runs when the animation ends.
        GameObject badge = new GameObject("Badge");
        LuaHelper.DoSize(badge.transform);
        SkeletonAnimation skeleton = badge.AddComponent<SkeletonAnimation>();
        int completed = 0;
        LuaHelper.BindSpineCallBack(() => completed++, skeleton);
        skeleton.state.SetAnimation(0, "win", false);
        // The 61 frames run past the end of the two-second tween and of the non-looping animation,
        // whose end fires the bound callback once.
        for (int i = 0; i < 61; i++)
        {
            Player.Tick();
        }
        Assert.Equal(new Vector2(42, 22), badge.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(1, completed);
    }

    [Fact]
    public void ApplicationAndLogHelpers()
    {
        Player.Reset();
        List<string> log = new List<string>();
        // Each log line is captured as "type message", so the log level can be checked.
        Application.LogCallback record = (message, stack, type) => log.Add(type + " " + message);
        Application.logMessageReceived += record;
        LuaHelper.ApplicationOpenURL("");
        // The empty URL is not opened; only this call reaches OpenedUrls.
        LuaHelper.ApplicationOpenURL("https://example.com/");
        LuaHelper.IphoneVibrate();
        LuaController.instance().LogUtils("note");
        LuaController.instance().LogUtilError("oops");
        Application.logMessageReceived -= record;
        Assert.Equal(new[] { "https://example.com/" }, Player.OpenedUrls);
        // The vibrate helper shows up as a plain log line.
        Assert.Contains("Log Handheld.Vibrate", log);
        Assert.Contains("Log note", log);
        Assert.Contains("Error oops", log);

        Assert.True(LuaController.instance().isNull(null));
        Assert.False(LuaController.instance().isNull(new object()));
        GameObject layer = new GameObject("Layer");
        Assert.Equal(0, SingletonMono<CoroutineController>.Instance.SetLayerBestTop(layer));
        for (int i = 0; i < 3; i++)
        {
            new GameObject("C" + i).transform.SetParent(layer.transform);
        }
        // With no children the result is 0; with three it is 2, which is childCount - 1.
        Assert.Equal(2, SingletonMono<CoroutineController>.Instance.SetLayerBestTop(layer));

        // GameOver ends the player loop.
        LuaHelper.GameOver();
        int frame = Time.frameCount;
        Player.Run(5);
        Assert.True(Player.QuitRequested);
        // After GameOver, Run(5) advanced no frames.
        Assert.Equal(frame, Time.frameCount);
    }
}
