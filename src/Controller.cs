/*
 * Base for controllers that route server replies: socket handlers are keyed by message code and
 * HTTP handlers by URL string, each registered on its event-handle singleton.
 */
using System;

/// <summary>
/// 控制器基类：注册 socket（按消息码）和 http（按地址）的回复处理
/// </summary>
public class Controller
{
    public void AddGateServerListener(int code, Action<ClientResponse> action)
    {
        SocketEventHandle.Instance.AddNetResponse(code, action);
    }

    public void AddHttpServerListener(string code, Action<ClientResponse> action)
    {
        HttpEventHandle.Instance.AddNetResponse(code, action);
    }
}
