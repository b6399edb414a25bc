/*
 * Runs the HTTP and socket paths end to end. Lua registers listeners and sends requests through
 * LuaController, and the local test server answers on the ports given by TestGameServer. Replies
 * reach Lua globals on a later frame. Each test must call Setup first: it resets the player,
 * creates the HTTP and socket event handler objects, and points the base URL and the socket host
 * and port at that server. Replies arrive asynchronously, so WaitFor keeps ticking frames until a
 * Lua condition holds and fails after five seconds. Sign recomputes the expected signature so that
 * replies can be compared with it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>Network jobs from Lua against the game server stand-in that the tests start.</summary>
public class NetworkTests
{
    /// <summary>
    /// Both ports arrive as strings; the TCP port is parsed in Setup.
    /// </summary>
    static readonly string HttpPort = TestGameServer.HttpPort;
    static readonly string TcpPort = TestGameServer.TcpPort;

    static object[] Lua(string chunk)
    {
        return LuaManager.Instance.luaEnv.DoString(chunk);
    }

    static void Setup()
    {
        Player.Reset();
        new GameObject("HttpEventHandle").AddComponent<HttpEventHandle>();
        new GameObject("SocketEventHandle").AddComponent<SocketEventHandle>();
        HttpURL.BASE_URL = "http://127.0.0.1:" + HttpPort + "/";
        GameSocket.host = "127.0.0.1";
        GameSocket.port = int.Parse(TcpPort);
    }

    /// <summary>Ticks frames until the Lua expression is true, at most 5 seconds.</summary>
    static void WaitFor(string luaCondition)
    {
        Stopwatch clock = Stopwatch.StartNew();
        // The "and true or false" wrapper turns any Lua value into a boolean, so nil or false
        // keeps the loop waiting.
        while (!(bool)Lua("return (" + luaCondition + ") and true or false")[0])
        {
            Assert.True(clock.ElapsedMilliseconds < 5000, "timed out waiting for " + luaCondition);
            Player.Tick();
            // The short sleep lets network work progress between frames.
            Thread.Sleep(10);
        }
    }

    static bool LoadingShown()
    {
        GameObject go = Singleton<UIManager>.Instance.GetUIGameObject("UILoadModule");
        return go != null && go.activeSelf;
    }

    static string Sign(string signed)
    {
        // This is the MD5 of the signed text with the secret suffix appended, in the uppercase hex
        // that Convert.ToHexString writes.
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(signed + "YOUR_SIGN_SECRET")));
    }

    static int ClosedPort()
    {
        // Port 0 lets the system choose a free port. Once the listener stops, nothing listens
        // there, so connections to it are refused.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    [Fact]
    public void SignedHttpRequestReachesLua()
    {
        Setup();
        Lua(@"Net = {}
            local lc = CS.LuaController.instance()
            lc:AddHttpServerListener('role/Sign', function(msg, param) Net.msg, Net.param = msg, param end)
            lc:AddHttpServerListener('role/Sign', function() Net.second = true end)
            lc:AddHttpServerListener('role/Token', function(msg) Net.tmsg = msg end)
            CS.GlobalDataScript.showLoadUI(true)
            lc:SendHttpRequest('role/Sign', '{""b"":""2"",""a"":""1""}', '')
            lc:SendHttpRequest('role/Token', '{""b"":""2"",""a"":""1""}', 'tk')");
        // The loading view shows as soon as the requests go out, before any reply arrives.
        Assert.True(LoadingShown());
        WaitFor("Net.msg and Net.tmsg");

        // The comment's worked example: {"b":"2","a":"1"} without a token signs "a@1!b@2" + secret.
        var reply = JsonConvert.DeserializeObject<Dictionary<string, object>>((string)Lua("return Net.msg")[0]);
        Assert.Equal("1", reply["a"]);
        Assert.Equal("2", reply["b"]);
        Assert.Equal(Sign("a@1!b@2"), reply["SignToken"]);
        Assert.Equal(100L, reply["Status"]);
        // An empty token adds no Token field.
        Assert.False(reply.ContainsKey("Token"));
        // param is the posted JSON: the original fields plus SignToken.
        var sent = JsonConvert.DeserializeObject<Dictionary<string, string>>((string)Lua("return Net.param")[0]);
        Assert.Equal(new Dictionary<string, string> { { "b", "2" }, { "a", "1" }, { "SignToken", Sign("a@1!b@2") } }, sent);
        // The token is signed with the fields (keys in ASCII order) and posted beside them.
        reply = JsonConvert.DeserializeObject<Dictionary<string, object>>((string)Lua("return Net.tmsg")[0]);
        Assert.Equal("tk", reply["Token"]);
        // 'T' is 84 and 'a' is 97 in ASCII, so Token sorts ahead of a and b, giving
        // Token@tk!a@1!b@2.
        Assert.Equal(Sign("Token@tk!a@1!b@2"), reply["SignToken"]);
        // The second listener on role/Sign never ran: only the first one registered for a key gets
        // the reply.
        Assert.Null(Lua("return Net.second")[0]);
        Assert.False(LoadingShown());
    }

    [Fact]
    public void HttpErrorPaths()
    {
        Setup();
        // A reply whose Status is not 100 goes to the "Status" listener with the URL.
        Lua(@"Err = {}
            GameHelper = { HttpOutTimeEvent = function(url, param) Err.outUrl, Err.outParam = url, param end }
            local lc = CS.LuaController.instance()
            lc:AddHttpServerListener('role/Bad', function() Err.bad = true end)
            lc:AddHttpServerListener('Status', function(msg, url) Err.smsg, Err.surl = msg, url end)
            lc:SendHttpRequest('role/Bad', '{""Status"":""5""}', '')");
        WaitFor("Err.smsg");
        // The Status listener gets the request URL as its second argument, and the route's own
        // listener is skipped.
        Assert.Equal("role/Bad", Lua("return Err.surl")[0]);
        Assert.Contains("\"Status\":\"5\"", (string)Lua("return Err.smsg")[0]);
        Assert.Null(Lua("return Err.bad")[0]);

        // A server that is down reaches GameHelper.HttpOutTimeEvent, and the loading view is hidden.
        HttpURL.BASE_URL = "http://127.0.0.1:" + ClosedPort() + "/";
        Lua(@"CS.GlobalDataScript.showLoadUI(true)
            CS.LuaController.instance():SendHttpRequest('role/Down', '{""x"":""1""}', '')");
        Assert.True(LoadingShown());
        WaitFor("Err.outUrl");
        Assert.Equal("role/Down", Lua("return Err.outUrl")[0]);
        Assert.Contains("\"x\":\"1\"", (string)Lua("return Err.outParam")[0]);
        Assert.False(LoadingShown());

        // HttpEasePost failing opens the pop-up with its message.
        Lua("CS.HttpEasePost.Instance:POSTRequest('http://127.0.0.1:" + ClosedPort() + "/pay', nil, 't')");
        Stopwatch clock = Stopwatch.StartNew();
        // The loop polls for up to five seconds for the pop-up, then runs three more frames before
        // its text is read.
        while (Singleton<UIManager>.Instance.GetUIGameObject("UIPopWindow") == null && clock.ElapsedMilliseconds < 5000)
        {
            Player.Tick();
            Thread.Sleep(10);
        }
        Player.Run(3);
        GameObject pop = Singleton<UIManager>.Instance.GetUIGameObject("UIPopWindow");
        Assert.True(pop.activeSelf);
        Assert.Contains("当前网络不可用", DisplayUtil.GetChildComponent<UnityEngine.UI.Text>(pop, "Content1").text);
        // Clearing the global stops this failure handler from being called after the test.
        Lua("GameHelper = nil");
    }

    [Fact]
    public void HttpEasePostToFullUrl()
    {
        Setup();
        string url = "http://127.0.0.1:" + HttpPort + "/ease/post";
        // With HttpEasePost the listener key is the full URL, not a route.
        Lua(@"Ease = {}
            CS.LuaController.instance():AddHttpServerListener('" + url + @"', function(msg) Ease.msg = msg end)
            CS.HttpEasePost.Instance:POSTRequest('" + url + "', nil, 'tok7')");
        WaitFor("Ease.msg");
        var reply = JsonConvert.DeserializeObject<Dictionary<string, object>>((string)Lua("return Ease.msg")[0]);
        Assert.Equal("tok7", reply["Token"]);
        Assert.Equal(100L, reply["Status"]);

        // A Lua table goes where C# takes a Dictionary<string, string>.
        Lua(@"Ease.msg = nil
            CS.HttpEasePost.Instance:POSTRequest('" + url + @"', { order = 'A1', amount = 600 }, 'tk')");
        WaitFor("Ease.msg");
        reply = JsonConvert.DeserializeObject<Dictionary<string, object>>((string)Lua("return Ease.msg")[0]);
        // The number 600 comes back as the string "600", because the table was converted to
        // Dictionary<string, string>.
        Assert.Equal(new object[] { "A1", "600", "tk" }, new[] { reply["order"], reply["amount"], reply["Token"] });
    }

    [Fact]
    public void SocketPacketsReachLua()
    {
        Setup();
        // A second listener on the same code is ignored for both listener kinds.
        // AddGateServerListener2 receives an argument array whose element 0 is the message.
        Lua(@"Sock = { n = 0 }
            local lc = CS.LuaController.instance()
            lc:AddGateServerListener(9001, function(msg) Sock.msg = msg; Sock.n = Sock.n + 1 end)
            lc:AddGateServerListener(9001, function() Sock.dup = true end)
            lc:AddGateServerListener2(9001, function(args, parm) Sock.arg0, Sock.parm = args[0], parm end)
            lc:AddGateServerListener2(9001, function() Sock.dup2 = true end)
            lc:AddGateServerListener(CS.Headcode.BUY_REQUEST, function(msg) Sock.buy = msg end)
            lc:SendGateNetPacket(9001, '{""hi"":""你好""}', 1)");
        // A last argument of 1 shows the loading view until the reply arrives.
        Assert.True(LoadingShown());
        WaitFor("Sock.msg");
        Assert.False(LoadingShown());
        // The reply carries the sent text unchanged, non-ASCII characters included. parm is nil,
        // and dup and dup2 stay nil.
        Assert.Equal(new object[] { "{\"hi\":\"你好\"}", 1L, "{\"hi\":\"你好\"}", null, null, null },
            Lua("return Sock.msg, Sock.n, Sock.arg0, Sock.parm, Sock.dup, Sock.dup2"));

        // ShowLoadUI 0 leaves the loading view alone; a BuyRequest shows it until its reply.
        Lua("CS.LuaController.instance():SendGateNetPacket(9001, 'quiet', 0)");
        Assert.False(LoadingShown());
        // Sock.n reaching 2 confirms that the quiet packet also got its reply.
        WaitFor("Sock.n == 2");
        // A BuyRequest sent straight through GameSocket shows the loading view by itself, and its
        // reply goes to the BUY_REQUEST listener.
        Lua("CS.GameSocket.Instance:SendMsg(CS.BuyRequest('{\"item\":3}'))");
        Assert.True(LoadingShown());
        WaitFor("Sock.buy");
        Assert.Equal("{\"item\":3}", Lua("return Sock.buy")[0]);
        Assert.False(LoadingShown());
    }
}
