/*
 * Dispatches server replies on the main thread. Responses are queued, and each Update empties the
 * queue, hides the loading UI and calls the handler registered for the reply's headCode. It then
 * passes the same reply to Lua. Each code has one handler, and a later AddNetResponse replaces the
 * earlier one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// socket 回复的分发：GameSocket 的读线程把回复放进队列，Update 在主线程按 headCode 交给处理函数
/// </summary>
public class SocketEventHandle : MonoBehaviour
{
    private static SocketEventHandle _Instance;
    private Dictionary<int, Delegate> _responseDic;
    public Queue<ClientResponse> _ClientResponseQueue = new Queue<ClientResponse>();
    public SocketEventHandle()
    {
        _responseDic = new Dictionary<int, Delegate>();
    }

    public static SocketEventHandle Instance
    {
        get
        {
            return _Instance;
        }
    }

    void Awake()
    {
        _Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        while (_ClientResponseQueue.Count > 0)
        {
            lock (_ClientResponseQueue)
            {
                ClientResponse response = _ClientResponseQueue.Dequeue();
                // The loading UI is hidden for every reply, even one that has no registered
                // handler.
                GlobalDataScript.showLoadUI(false); //收到回复，关闭加载界面
                CallNetResponse(response); //返回请求的数据
            }
        }
    }


    public bool GetNetCommandAction(int cmdCode)
    {
        if (_responseDic.ContainsKey(cmdCode))
        {
            return true;
        }
        return false;
    }

    public void RemoveNetResponse(int cmdCode)
    {
        if (_responseDic.ContainsKey(cmdCode))
        {
            _responseDic.Remove(cmdCode);
        }
    }

    public void AddNetResponse(int cmdCode, Action<ClientResponse> action)
    {
        // A null action is ignored and leaves any existing handler for that code in place.
        if (action == null)
        {
            return;
        }
        if (_responseDic != null)
        {
            _responseDic[cmdCode] = action;
        }

    }

    public bool CallNetResponse(ClientResponse response)
    {
        if (response == null) return false;
        int code = response.headCode;
        Delegate handle = null;

        // Lua is told about a reply only when a C# handler exists for its code, and only after
        // that handler has run. Unknown codes return false.
        if (_responseDic.TryGetValue(code, out handle))
        {
            Action<ClientResponse> act = (Action<ClientResponse>)handle;
            act(response);
            LuaController.instance().CallMsgLuaFunction(response.headCode, response.m_param, response.message);
            return true;
        }
        return false;
    }
}
