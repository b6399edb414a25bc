/// <summary>
/// Holds a single static boolean, false until set, exposed through one setter and one getter.
/// </summary>
public class HttpURLStatus
{
    /// <summary>
    /// 网易服务器
    /// </summary>
    static bool URLNetEase = false;


    public static void SetNetEaseUrlStatus(bool status)
    {
        URLNetEase = status;
    }

    public static bool GetNetEaseUrlStatus()
    {
        return URLNetEase;
    }




}
