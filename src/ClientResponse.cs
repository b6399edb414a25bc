using System.Collections.Generic;

/// <summary>
/// 服务器返回的消息：socket 回复按 headCode，http 回复按 httpUrl 分发
/// </summary>
public class ClientResponse
{
    public int headCode;
    public string message;
    public string m_param;
    public string httpUrl;
    public string httpUrl2;
    public Dictionary<string, object> data;
    public int status;
}
