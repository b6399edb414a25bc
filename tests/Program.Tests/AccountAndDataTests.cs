/*
 * Unit tests that fix the expected results of the account input checks (phone number, password,
 * user name, 18-digit ID card), regex splitting, and building a player record from a parsed-JSON
 * dictionary. They also check which addresses the server switches select. The server test changes
 * static settings and resets only the developer flag, so the rest stay at the last values it sets.
 */
using System.Collections.Generic;
using Xunit;

public class AccountAndDataTests
{
    [Fact]
    public void AccountChecks()
    {
        // Only an 11-digit number starting with 1 is accepted; the other cases use a different
        // first digit, one digit too few, one too many, and a trailing letter.
        Assert.True(AccountCheck.IsHandset("13800138000"));
        Assert.False(AccountCheck.IsHandset("23800138000"));
        Assert.False(AccountCheck.IsHandset("1380013800"));
        Assert.False(AccountCheck.IsHandset("113800138000"));
        Assert.False(AccountCheck.IsHandset("13800138000x"));

        Assert.True(AccountCheck.IsPassword("abc123"));
        Assert.False(AccountCheck.IsPassword("ab"));
        Assert.False(AccountCheck.IsPassword("abc 123"));

        // A name needs at least 4 bytes, all letters, digits, _ or Chinese.
        Assert.False(AccountCheck.IsValidUserName("ab1"));
        Assert.False(AccountCheck.IsValidUserName("ab#cd"));
        Assert.True(AccountCheck.IsValidUserName("abcd"));
        // Each Chinese character counts as 3, so this two-character name reaches 6 and passes.
        Assert.Equal(6, AccountCheck.GetStringLength("中国"));
        Assert.True(AccountCheck.IsValidUserName("中国"));
    }

    [Fact]
    public void IdCardChecks()
    {
        Assert.True(AccountCheck.CheckIDCard18("11010519491231002X"));
        Assert.True(AccountCheck.CheckIDCard18("440304199001011233"));
        Assert.False(AccountCheck.CheckIDCard18("440304199001011234"));  // checksum
        Assert.False(AccountCheck.CheckIDCard18("990105194912310023"));  // province
        Assert.False(AccountCheck.CheckIDCard18("110105194902310026"));  // 31 February
        Assert.False(AccountCheck.CheckIDCard18("11010519491231002"));   // length
    }

    [Fact]
    public void RegexSplit()
    {
        Assert.Equal(new[] { "a", "b", "c" }, ExtensionTool.Split("a.b|c", @"\.|\|"));
        // Lowercase x splits on an uppercase X, so the pattern match ignores case.
        Assert.Equal(new[] { "1", "2" }, ExtensionTool.Split("1X2", "x"));
    }

    [Fact]
    public void PlayerFromJson()
    {
        // Whole numbers are boxed longs, as a JSON parse gives them, so the record must convert
        // them.
        var info = new Dictionary<string, object>
        {
            { "openid", "o1" }, { "nickname", "Nick" }, { "sex", 2L }, { "uuid", 1001L }, { "token", "t" }
        };
        var player = new PlayerVO(info);
        Assert.Equal("o1", player.openid);
        Assert.Equal("Nick", player.nickname);
        Assert.Equal(2, player.sex);
        Assert.Equal(1001, player.uuid);
        Assert.Null(player.city);

        // A null dictionary still builds a record, with every field left at its default.
        var empty = new PlayerVO(null);
        Assert.Null(empty.openid);
        Assert.Equal(0, empty.uuid);
    }

    [Fact]
    public void ServerChoice()
    {
        HttpURL.SelectHttpUrl(true);
        Assert.Equal("http://test.gameserver.example/", HttpURL.BASE_URL);
        HttpURL.SelectHttpUrl(false);
        Assert.Equal("http://develop.gameserver.example/", HttpURL.BASE_URL);

        HttpURLStatus.SetNetEaseUrlStatus(true);
        Assert.True(LuaHelper.GetOperatingServer());
        HttpURLStatus.SetNetEaseUrlStatus(false);
        Assert.False(LuaHelper.GetOperatingServer());
        GameMain.OpenDevelop = true;
        Assert.True(LuaHelper.GetGameServer());
        GameMain.OpenDevelop = false;

        // Local mode sets the asset base to the local asset address, while asset-server mode sets
        // a remote base.
        GameContext.SetEnumProjectUrl(EnumProjectUrl.localhost);
        Assert.Equal(GameContext.localAssetURL, GameContext.baseAssetURL);
        GameContext.SetEnumProjectUrl(EnumProjectUrl.assetServer);
        Assert.StartsWith("http://resource.develop.example/", GameContext.baseAssetURL);
    }
}
