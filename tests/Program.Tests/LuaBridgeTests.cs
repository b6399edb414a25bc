/*
 * Exercises the xLua bridge in both directions through the single LuaManager environment. Lua
 * chunks create and change engine objects and call static C# helpers, and C# looks up Lua
 * functions by dotted path and calls them. The Lua helper runs a chunk with DoString and returns
 * its values as C# objects. Integral numbers, such as v.y, come back as long, and 3.5 comes back
 * as double. Globals set by one chunk stay visible to later chunks, which is how Mod and
 * UIAllWorldWarModule are defined once and used afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.StandIn;
using XLua;
using Xunit;

public class LuaBridgeTests
{
    static object[] Lua(string chunk)
    {
        return LuaManager.Instance.luaEnv.DoString(chunk);
    }

    [Fact]
    public void LuaCallsCSharp()
    {
        Player.Reset();
        object[] r = Lua(@"
            local go = CS.UnityEngine.GameObject('Hero')
            local parent = CS.UnityEngine.GameObject('Parent')
            go.transform:SetParent(parent.transform)
            local u = go:AddComponent(typeof(CS.HUmengManager))
            go.name = 'Hero2'
            go.transform.localPosition = CS.UnityEngine.Vector3(1, 2, 3)
            local v = go.transform.localPosition + CS.UnityEngine.Vector3(1, 1, 1)
            local ok, n = CS.System.Int32.TryParse('42')
            return CS.AccountCheck.IsHandset('13800138000'), go.name, u.gameObject == go,
                go.transform.parent == parent.transform, go:GetComponent('HUmengManager') == u,
                CS.System.String.Format('{0}{1}{2}{3}', 1, 'a', true, 2.5), v.y, ok, n,
                coroutine.wrap(function() return CS.AccountCheck.IsHandset('1') end)(),
                typeof(CS.UnityEngine.GameObject)");
        // The values, in order, are: the handset check, the renamed object, the component's owner,
        // the parent, GetComponent by string name, Format printing a bool as True, v.y = 2 + 1,
        // TryParse's out value as an extra return, the same check run inside a coroutine, and a
        // System.Type.
        Assert.Equal(new object[] { true, "Hero2", true, true, true, "1aTrue2.5", 3L, true, 42L, false, typeof(GameObject) }, r);
        // The reparenting and the rename done in Lua are seen from C# on the same objects.
        Assert.Equal("Hero2", GameObject.Find("Parent").transform.GetChild(0).name);

        // A C# exception, bad arguments or a missing member come back as Lua errors that pcall catches.
        r = Lua(@"
            local ok1, e1 = pcall(CS.AccountCheck.IsHandset, nil)
            local ok2, e2 = pcall(CS.AccountCheck.IsHandset, {})
            local ok3 = pcall(function() CS.UnityEngine.GameObject('x').nosuch = 1 end)
            return ok1, e1, ok2, e2, ok3");
        // A nil argument reaches the C# method, and its ArgumentNullException text becomes the
        // error. A table matches no overload, so the bridge reports invalid arguments instead.
        Assert.Equal(false, r[0]);
        Assert.Contains("ArgumentNullException", (string)r[1]);
        Assert.Equal(false, r[2]);
        Assert.Contains("invalid arguments to AccountCheck.IsHandset", (string)r[3]);
        // Assigning an unknown member on a C# object fails as well.
        Assert.Equal(false, r[4]);
    }

    [Fact]
    public void CSharpCallsLua()
    {
        Player.Reset();
        var go = new GameObject("G");
        Lua(@"Mod = { Fn = function(a, b, c, d) return a + b, c .. '!', d.name, d == Mod.last end,
                      Act = function(x) Mod.last = x end,
                      Bad = function() error('boom') end }");
        // Act must run first: it stores go in Mod.last, which Fn compares its fourth argument
        // against.
        LuaManager.Instance.GetActionScript("Mod.Act")(go);
        // 1 + 2.5 = 3.5 comes back as double. The game object crosses into Lua as the same
        // instance, so its name and the equality with Mod.last hold.
        Assert.Equal(new object[] { 3.5, "x!", "G", true }, LuaManager.Instance.CallFunction("Mod.Fn", 1, 2.5, "x", go));

        // Missing paths are silently nothing.
        Assert.Null(LuaManager.Instance.CallFunction("Mod.None", 1));
        // A missing table anywhere along the path, not only a missing last key, gives null.
        Assert.Null(LuaManager.Instance.CallFunction("Nope.Deeper.Fn"));
        Assert.Null(LuaManager.Instance.GetActionScript("Nope.Fn"));

        // Lua files come from the Lua root through require.
        string dir = System.IO.Directory.CreateTempSubdirectory().FullName;
        // A fresh temporary directory holds the module, so require can find it only through the
        // root set below.
        System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "LuaRootMod.lua"), "return { v = 7 }");
        LuaManager.Instance.SetLuaRoot(dir);
        // require resolves the module name to LuaRootMod.lua under that root, and 7 comes back as
        // long.
        Assert.Equal(7L, Lua("return require('LuaRootMod').v")[0]);

        // An error raised inside a called Lua function surfaces in C# as a LuaException carrying
        // the error text.
        var e = Assert.Throws<LuaException>(() => LuaManager.Instance.CallFunction("Mod.Bad"));
        Assert.Contains("boom", e.Message);
        // Through the generated DelegateBridge a Lua function becomes a delegate.
        var f = (LuaFunction)Lua("return Mod.Act")[0];
        f.Cast<Action<object>>()("cast");
        Assert.Equal("cast", Lua("return Mod.last")[0]);
        // Dispose releases the C# reference to the Lua function.
        f.Dispose();
    }

    [Fact]
    public void DateUtilFromLua()
    {
        // This is midnight at UTC+8 on the 18th birthday of someone born on the day held in born.
        // The value before is one second earlier, so the age checks fall on either side of the
        // birthday.
        long birthday18 = new DateTimeOffset(2018, 6, 15, 0, 0, 0, TimeSpan.FromHours(8)).ToUnixTimeSeconds();
        long born = new DateTimeOffset(2000, 6, 15, 0, 0, 0, TimeSpan.FromHours(8)).ToUnixTimeSeconds();
        object[] r = Lua($@"
            local D = CS.DateUtil
            D.nowtimeStamp = 1700000000
            local day, before = {birthday18}, {birthday18 - 1}
            return D.getCurrentDate(), D.GetTimeStamp(), D.GetTimeStamp(false), D.yyyyMMdd, D.yyyyMMdd_HHmmss,
                D.nowtimeStamp, D.GetNetStamp(), D.getDataTimeStr(0), D.StampToDateTime('1700000000'),
                D.GetSecondString(3725), D.GetBirthDayAge('06/15/2000', before), D.GetBirthDayAge('06/15/2000', day),
                D.GetBirthDayYear('06/15/2000', day), D.GetBirthDayAge2(before, {born}), D.GetBirthDayAge2(day, {born}),
                pcall(D.StampToDateTime, 'abc')");
        // now is read after the chunk has run, so the timestamps are checked within a ±5 s window,
        // or ±5000 for the millisecond form.
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        Assert.Equal(DateTimeOffset.UtcNow.ToOffset(TimeSpan.FromHours(8)).ToString("yyyy-MM-dd"), r[0]);
        Assert.InRange((long)r[1], now - 5, now + 5);
        Assert.InRange((long)r[2], now * 1000 - 5000, now * 1000 + 5000);
        // Setting D.nowtimeStamp makes GetNetStamp return it, and timestamp 0 prints in UTC+8.
        // 3725 s = 1 h + 2 min + 5 s, which gives 01:02:05. One second before the 18th birthday
        // both age checks say false, and at the birthday they say true. GetBirthDayYear gives 18,
        // and the last false is pcall's status.
        Assert.Equal(new object[] { "yyyy-MM-dd", "yyyy/MM/dd HH:mm:ss", 1700000000L, 1700000000L, "1970/01/01 08:00:00",
            20231115061320L, "01:02:05", false, true, 18L, false, true, false }, r[3..16]);
        // The Lua assignment wrote the C# static field itself.
        Assert.Equal(1700000000L, DateUtil.nowtimeStamp);
        Assert.Contains("FormatException", (string)r[16]);
        // Resetting the field keeps the value set here from reaching later tests.
        DateUtil.nowtimeStamp = 0;
    }

    [Fact]
    public void UmengFromLua()
    {
        Player.Reset();
        // The recorded call list is emptied first, so only these four calls are compared.
        Umeng.UmengAnalytics.Calls.Clear();
        Lua(@"
            local u = CS.UnityEngine.GameObject('Umeng'):AddComponent(typeof(CS.HUmengManager))
            u:onEvent('login', 'wechat')
            u:onProfileSignIn('QQ', 'user1')
            u:setLocation(39.5, 116.25)
            u:setFirstLaunchEvent({'a', 'b'})");
        // The doubles are recorded as given, and the Lua string table arrives as an array recorded
        // joined with '|'.
        Assert.Equal(new[] { "onEvent(login, wechat)", "onProfileSignIn(QQ, user1)", "setLocation(39.5, 116.25)",
            "setFirstLaunchEvent(a|b)" }, Umeng.UmengAnalytics.Calls);
    }

    [Fact]
    public void WorldMapMouseUp()
    {
        Player.Reset();
        Lua("UIAllWorldWarModule = { MouseUp = function(go) UIAllWorldWarModule.hits[#UIAllWorldWarModule.hits + 1] = go.name end, hits = {} }");
        var check = new GameObject("Map").AddComponent<WorldMapCheckClick>();
        // This release comes before setCheck, so it reaches nothing.
        Player.MouseUp(0);
        Player.Tick();
        check.setCheck();
        Player.Tick();
        // Button 1 is the right button, which does not count. Each release gets its own Tick so
        // that frame sees it.
        Player.MouseUp(1);
        Player.Tick();
        Player.MouseUp(0);
        Player.Tick();
        Player.MouseUp(0);
        Player.Tick();
        // Only the first left-button release after setCheck reaches Lua.
        Assert.Equal(new object[] { 1L, "Map" }, Lua("local h = UIAllWorldWarModule.hits return #h, h[1]"));
    }
}
