/*
 * Handles third-party login through ShareSDK for WeChat, QQ and Facebook. Awake finds the scene's
 * ShareSDK component and routes its authorization and user-info callbacks into this panel. A click
 * on the WeChat or QQ button checks that the client app is installed and shows the loading UI. It
 * then either reads existing auth info or starts SDK authorization. Each success path strips
 * characters from the user name and passes the fields to a UILoginModule function in Lua. A
 * failure or cancel revokes that platform's authorization and clears the saved playerInfo
 * preference.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using System.Text.RegularExpressions;
using cn.sharesdk.unity3d;

public class LoginPanel : MonoBehaviour
{
    private Button mWeChatBtn;
    private Button mLoginOut;
    private Button mQQBtn;
    /// <summary>
    /// ShareSDK component taken from the scene object named "ShareSDK"; every click and callback
    /// path uses it, so Awake must have set it first.
    /// </summary>
    ShareSDK shareSdk;


    /// <summary>
    /// Marked for XLua code generation so Lua can reach it; the body is empty.
    /// </summary>
    [XLua.LuaCallCSharp]
    public LoginPanel() : base()
    {
    }

    /// <summary>
    /// Buttons are found as children named "WeChat" and "QQ" through DisplayUtil; the ShareSDK
    /// lookup depends on a scene object with that exact name.
    /// </summary>
    private void Awake()
    {
        mWeChatBtn = DisplayUtil.GetChildComponent<Button>(this.gameObject, "WeChat");
        mQQBtn = DisplayUtil.GetChildComponent<Button>(this.gameObject, "QQ");
        GameObject go = GameObject.Find("ShareSDK");
        if (go != null)
        {
            shareSdk = go.GetComponent<ShareSDK>();


        }
        // The handlers are assigned, not added, so they replace whatever authHandler and
        // showUserHandler the shared component held before. This step needs the ShareSDK object to
        // have been found above.
        shareSdk.authHandler = new ShareSDK.EventHandler(GetAuthHandler);
        shareSdk.showUserHandler = new ShareSDK.EventHandler(GetUserInfoResultHandle);
        addEventListener();
    }

    /// <summary>
    /// Must run after Awake has cached the buttons; each click is routed through
    /// EventTriggerListener to the matching handler.
    /// </summary>
    private void addEventListener()
    {
        EventTriggerListener.Get(this.mWeChatBtn.gameObject).SetEventHandle(EnumTouchEventType.OnClick, onWeChatClick);
        EventTriggerListener.Get(this.mQQBtn.gameObject).SetEventHandle(EnumTouchEventType.OnClick, onQQClick);
    }


    // 点击谷歌登录
    private void onGoogleClick(GameObject _listener, object _args, params object[] _params)
    {
    }

    // ---------------------------------------微信登录----------------------------------------------------

    // 点击微信登录
    private void onWeChatClick(GameObject _listener, object _args, params object[] _params)
    {
        //点击登录后，先获取目前微信状态，如果没安装，弹窗告诉玩家未安装微信，不予登录。 
        if (!shareSdk.IsClientValid(PlatformType.WeChat))//判断微信客户端是否可用 
        {
            // If the client is missing, only a popup is shown and the method returns before the
            // loading UI appears.
            GameController.popwin.ShowProgram1("您的设备没有安装微信,请安装微信后再登录。", null);
            return;
        }
        // The loading UI shown here is hidden later by the login parsers or by AuthorizeFail.
        GlobalDataScript.showLoadUI(true);
        // An existing authorization skips the SDK round trip: the stored auth info is read at once
        // and parsed by WeiXinLogin.
        if (shareSdk.IsAuthorized(PlatformType.WeChat))//微信可用且已经授权
        {
            //已经授权存储用户信息,跳转主界面
            WeiXinLogin(shareSdk.GetAuthInfo(PlatformType.WeChat));

        }
        else//微信可用但没有授权
        {
            // The result arrives asynchronously in GetAuthHandler, which Awake registered as
            // authHandler.
            shareSdk.Authorize(PlatformType.WeChat);//授权后回调获取微信信息
        }
    }




    //获取微信用户信息并保存
    [XLua.LuaCallCSharp]
    public void WeiXinLogin(Hashtable data)
    {
        // Parses the auth-info table under the keys openID, token, unionID, userName and userIcon.
        // userName must be present, since Regex.Replace throws on a null input.
        GlobalDataScript.showLoadUI(false);
        string openid = (string)data["openID"];
        string token = (string)data["token"];
        string unionid = (string)data["unionID"];
        string nickname = (string)data["userName"];
        // \p{Cs} matches UTF-16 surrogate code units, so characters outside the Basic Multilingual
        // Plane, such as most emoji, are removed; "Ann😀" becomes "Ann".
        nickname = Regex.Replace(nickname, @"\p{Cs}", string.Empty);
        // Braces, double quotes and colons are then removed one pass at a time; {"a":1} becomes
        // "a":1}, then "a":1, then a:1, then a1.
        nickname = Regex.Replace(nickname, "{", string.Empty);
        nickname = Regex.Replace(nickname, "}", string.Empty);
        nickname = Regex.Replace(nickname, "\"", string.Empty);
        nickname = Regex.Replace(nickname, ":", string.Empty);
        string iconUrl = (string)data["userIcon"];
        GlobalDataScript.showLoadUI(false);
        //保存信息登录
        LuaManager.Instance.CallFunction("UILoginModule.SaveID", openid, unionid, token, nickname, iconUrl);

    }

    //微信用户信息回调
    [XLua.LuaCallCSharp]
    public void WeiXinLogin1(Hashtable data)
    {
        // Parses a user-info table, whose keys differ from the auth-info table: openid, unionid,
        // nickname and icon are lowercase, and token is shared. The cleaned fields go to the same
        // SaveID call in the same order: openid, unionid, token, name, icon.
        GlobalDataScript.showLoadUI(false);
        string openid = (string)data["openid"];
        string unionid = (string)data["unionid"];
        string userName = (string)data["nickname"];
        userName = Regex.Replace(userName, @"\p{Cs}", string.Empty);
        userName = Regex.Replace(userName, "{", string.Empty);
        userName = Regex.Replace(userName, "}", string.Empty);
        userName = Regex.Replace(userName, "\"", string.Empty);
        userName = Regex.Replace(userName, ":", string.Empty);
        string token = (string)data["token"];
        string iconUrl = (string)data["icon"];
        GlobalDataScript.showLoadUI(false);
        LuaManager.Instance.CallFunction("UILoginModule.SaveID", openid, unionid, token, userName, iconUrl);

    }


    ///  <summary>
    ///  SDK授权完成回调
    ///  </summary>
    /// <param name="reqID">The request id.</param>
    ///  <param name="state">返回状态，Success：成功，Fail：失败，Cancel：取消</param>
    ///  <param name="type">返回平台</param>
    ///  <param name="data">错误描述信息在 error key 返回</param>
    private void GetAuthHandler(int reqID, ResponseState state, PlatformType type, Hashtable data)
    {
        // On success, the auth info is read again from the SDK for that platform instead of being
        // taken from data. A success for any other platform does nothing.
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            if (type == PlatformType.QQ)
            {
                QQLogin(shareSdk.GetAuthInfo(PlatformType.QQ));
            }
            else if (type == PlatformType.WeChat)
            {
                WeiXinLogin(shareSdk.GetAuthInfo(PlatformType.WeChat));
            }
            else if (type == PlatformType.Facebook)
            {
                FaceBookLogin(shareSdk.GetAuthInfo(PlatformType.Facebook));
            }

        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            // Fail and Cancel are handled the same way; any other state is ignored.
            AuthorizeFail(type);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            AuthorizeFail(type);
        }
    }
    /// <summary>
    /// 清除获取用户信息回调
    /// </summary>
    public void ClearUserInfoResultHandle()
    {
        // Detaches the user-info callback so later SDK user-info results no longer reach this
        // panel; a null shareSdk is tolerated.
        if (shareSdk != null && shareSdk.showUserHandler != null)
        {
            shareSdk.showUserHandler = null;
        }
    }

    /// <summary>
    /// SDK获取用户信息完成回调
    /// </summary>
    /// <param name="reqID">The request id.</param>
    /// <param name="state">返回状态，Success：成功，Fail：失败，Cancel：取消</param>
    /// <param name="type">返回平台</param>
    /// <param name="data">用户信息</param>
    private void GetUserInfoResultHandle(int reqID, ResponseState state, PlatformType type, Hashtable data)
    {
        // Unlike GetAuthHandler, a success here passes the received data table itself to the
        // platform's parser.
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            // A success with no data returns early and leaves the loading UI as it is.
            if (data == null) return;
            if (type == PlatformType.WeChat)
            {
                WeiXinLogin1(data); //微信登录
            }
            else if (type == PlatformType.QQ)
            {
                QQLogin1(data);//QQ登录
            }
            else if (type == PlatformType.Facebook)
            {
                FaceBookLogin1(data);//Facebook登录
            }

        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            // Same failure handling as authorization: both Fail and Cancel revoke the platform's
            // authorization.
            AuthorizeFail(type);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            AuthorizeFail(type);
        }
    }

    /// <summary>
    /// 授权失败回调函数
    /// </summary>
    public void AuthorizeFail(PlatformType platform)
    {
        //关闭加载界面
        GlobalDataScript.showLoadUI(false);
        //取消授权
        if (platform == PlatformType.WeChat)
        {
            // Revoking the stored authorization makes IsAuthorized false, so the next click goes
            // through Authorize again instead of reusing the old auth info.
            shareSdk.CancelAuthorize(PlatformType.WeChat);
        }
        else if (platform == PlatformType.QQ)
        {
            shareSdk.CancelAuthorize(PlatformType.QQ);
        }
        else if (platform == PlatformType.Facebook)
        {
            shareSdk.CancelAuthorize(PlatformType.Facebook);
        }

        //清空本地数据
        PlayerPrefs.SetString("playerInfo", string.Empty);
    }
    // 登出处理
    private void onLoginOutClick(GameObject _listener, object _args, params object[] _params)
    {
        //退出当前登录取消并清除授权信息
        shareSdk.CancelAuthorize(PlatformType.WeChat);

        // Only the WeChat authorization is revoked before playerInfo is cleared, just as
        // AuthorizeFail does.
        PlayerPrefs.SetString("playerInfo", string.Empty);
    }

    // ---------------------------------------QQ登录----------------------------------------------------
    // 点击QQ登录
    private void onQQClick(GameObject _listener, object _args, params object[] _params)
    {
        // Same flow as the WeChat click: check the client, show the loading UI, then either reuse
        // the existing auth info or start authorization.
        if (!shareSdk.IsClientValid(PlatformType.QQ))//判断QQ客户端是否可用 
        {
            GameController.popwin.ShowProgram1("您的设备没有安装QQ,请安装QQ后再登录。", null);
            return;
        }
        GlobalDataScript.showLoadUI(true);
        if (shareSdk.IsAuthorized(PlatformType.QQ))//判断QQ客户端是否可用且有授权
        {
            //已经授权存储用户信息,跳转主界面
            QQLogin(shareSdk.GetAuthInfo(PlatformType.QQ));
        }
        else//qq客户端可用但没有授权
        {
            //调SDK方法引导授权
            shareSdk.Authorize(PlatformType.QQ);
        }
    }

    //QQ登录回调
    [XLua.LuaCallCSharp]
    public void QQLogin(Hashtable data)
    {
        // QQ auth info has userID as the open id and no union id, so SaveQQID takes four
        // arguments: openid, token, nickname and icon.
        GlobalDataScript.showLoadUI(false);
        string openid = (string)data["userID"];
        string token = (string)data["token"];
        string nickname = (string)data["userName"];
        nickname = Regex.Replace(nickname, @"\p{Cs}", string.Empty);
        nickname = Regex.Replace(nickname, "{", string.Empty);
        nickname = Regex.Replace(nickname, "}", string.Empty);
        nickname = Regex.Replace(nickname, "\"", string.Empty);
        nickname = Regex.Replace(nickname, ":", string.Empty);
        string iconUrl = (string)data["userIcon"];
        LuaManager.Instance.CallFunction("UILoginModule.SaveQQID", openid, token, nickname, iconUrl);
    }

    [XLua.LuaCallCSharp]
    public void QQLogin1(Hashtable data)
    {
        GlobalDataScript.showLoadUI(false);
        // The user-info table has nickname and icon, while userID and token use the auth-info key
        // names. The name is cleaned by the same rules as WeiXinLogin.
        string nickname = (string)data["nickname"];
        nickname = Regex.Replace(nickname, @"\p{Cs}", string.Empty);
        nickname = Regex.Replace(nickname, "{", string.Empty);
        nickname = Regex.Replace(nickname, "}", string.Empty);
        nickname = Regex.Replace(nickname, "\"", string.Empty);
        nickname = Regex.Replace(nickname, ":", string.Empty);
        string openid = (string)data["userID"];
        string token = (string)data["token"];
        string iconUrl = (string)data["icon"];
        LuaManager.Instance.CallFunction("UILoginModule.SaveQQID", openid, token, nickname, iconUrl);
    }

    /// <summary>
    /// Same check-then-authorize flow for Facebook, with the same popup and loading UI behaviour as
    /// for WeChat.
    /// </summary>
    private void onFaceBookClick(GameObject _listener, object _args, params object[] _params)
    {
        if (!shareSdk.IsClientValid(PlatformType.Facebook))//判断Facebook客户端是否可用 
        {
            GameController.popwin.ShowProgram1("您的设备没有安装Facebook,请安装Facebook后再登录。", null);
            return;
        }
        GlobalDataScript.showLoadUI(true);
        if (shareSdk.IsAuthorized(PlatformType.Facebook))//Facebook客户端可用且有授权
        {
            //已经授权存储用户信息,跳转主界面
            FaceBookLogin(shareSdk.GetAuthInfo(PlatformType.Facebook));
        }
        else//Facebook客户端可用但没有授权
        {//调SDK方法引导授权
            shareSdk.Authorize(PlatformType.Facebook);
        }
    }

    //FaceBook登录回调
    public void FaceBookLogin(Hashtable data)
    {
        // Facebook data gives no user id: only the token, the cleaned userName and userIcon go to
        // SaveFaceBookID.
        GlobalDataScript.showLoadUI(false);
        string token = (string)data["token"];
        string name = (string)data["userName"];
        name = Regex.Replace(name, @"\p{Cs}", string.Empty);
        name = Regex.Replace(name, "{", string.Empty);
        name = Regex.Replace(name, "}", string.Empty);
        name = Regex.Replace(name, "\"", string.Empty);
        name = Regex.Replace(name, ":", string.Empty);
        string iconUrl = (string)data["userIcon"];
        LuaManager.Instance.CallFunction("UILoginModule.SaveFaceBookID", token, name, iconUrl);
    }

    /// <summary>
    /// Reads the same keys as FaceBookLogin, so a Facebook user-info result is treated exactly like
    /// auth info.
    /// </summary>
    private void FaceBookLogin1(Hashtable data)
    {
        GlobalDataScript.showLoadUI(false);
        string token = (string)data["token"];
        string name = (string)data["userName"];
        name = Regex.Replace(name, @"\p{Cs}", string.Empty);
        name = Regex.Replace(name, "{", string.Empty);
        name = Regex.Replace(name, "}", string.Empty);
        name = Regex.Replace(name, "\"", string.Empty);
        name = Regex.Replace(name, ":", string.Empty);
        string iconUrl = (string)data["userIcon"];
        LuaManager.Instance.CallFunction("UILoginModule.SaveFaceBookID", token, name, iconUrl);
    }
}
