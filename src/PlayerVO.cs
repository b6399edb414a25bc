/*
 * Plain data holder for a player's profile, filled from a parsed JSON dictionary by key name.
 */
using System.Collections.Generic;

public class PlayerVO
{
    public string openid;               // 微信openId
    public string nickname;             // 微信昵称
    public string headicon;             // 微信头像
    public string unionid;              // 微信unionid
    public string province;             // 微信省份
    public string city;                 // 微信城市
    public int sex;                     // 性别
    public int uuid;                    // 玩家id 世界id
    public string token;
    public string userID;

    /// <summary>
    /// Each field is read through JSONUtil from the key with the same name as the field. A null
    /// info leaves every field at its default: null for the strings and 0 for sex and uuid.
    /// </summary>
    public PlayerVO(Dictionary<string, object> info)
    {
        if (info != null)
        {
            openid = JSONUtil.readString(info, "openid");
            nickname = JSONUtil.readString(info, "nickname");
            headicon = JSONUtil.readString(info, "headicon");
            unionid = JSONUtil.readString(info, "unionid");
            province = JSONUtil.readString(info, "province");
            city = JSONUtil.readString(info, "city");
            sex = JSONUtil.readInt(info, "sex");
            uuid = JSONUtil.readInt(info, "uuid");
            token = JSONUtil.readString(info, "token");
            userID = JSONUtil.readString(info, "userID");
        }
    }
}
