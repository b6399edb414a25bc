/// <summary>
/// Holds the server base URL, which stays null until SelectHttpUrl picks the test host (isLocal
/// true) or the develop host, along with relative request paths appended to it.
/// </summary>
public class HttpURL
{
    public static string BASE_URL;

    public static string ApplePayBackRequest = "IAPPay/iap_back_notify.htm?";

  
    public static string NeteaseNetLogin = "/user/netlogin";

    public static string SignOutRequest = "role/SignOut";

    //选择不同的服务器
    public static void SelectHttpUrl(bool isLocal)
    {
        if (isLocal)
        {
            BASE_URL = "http://test.gameserver.example/";
        }
        else
        {
            BASE_URL = "http://develop.gameserver.example/"; 
        }
    }
}
