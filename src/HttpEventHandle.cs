/*
 * A main-thread dispatcher that maps a code string to one Action<ClientResponse>. Each frame it
 * drains the response queue filled by the HTTP senders and calls the handler whose key equals the
 * response's httpUrl. A handled response is also forwarded to Lua with its headCode, parameters
 * and message, while responses with no matching handler are dropped. Instance is assigned in Awake
 * and is null before then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HttpEventHandle : MonoBehaviour
{
    private static HttpEventHandle _Instance;
    /// <summary>
    /// Holds one handler per code, and a later AddNetResponse overwrites the earlier one.
    /// </summary>
    private Dictionary<string, Delegate> _responseDic;
    public Queue<ClientResponse> _ClientResponseQueue = new Queue<ClientResponse>();
    public HttpEventHandle()
    {
        _responseDic = new Dictionary<string, Delegate>();
    }

    public static HttpEventHandle Instance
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
        // The loop re-checks Count, so responses that handlers enqueue during dispatch are
        // processed in the same frame.
        while (_ClientResponseQueue.Count > 0)
        {
            lock (_ClientResponseQueue)
            {
                ClientResponse response = _ClientResponseQueue.Dequeue();
                CallNetResponse(response); //返回请求的数据
            }
        }
    }


    public bool GetNetCommandAction(string cmdCode)
    {
        if (_responseDic.ContainsKey(cmdCode))
        {
            return true;
        }
        return false;
    }

    public void RemoveNetResponse(string cmdCode)
    {
        if (_responseDic.ContainsKey(cmdCode))
        {
            _responseDic.Remove(cmdCode);
        }
    }

    public void AddNetResponse(string cmdCode, Action<ClientResponse> action)
    {
        // A null action is ignored, so clearing a code needs RemoveNetResponse.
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
        string code = response.httpUrl;
        Delegate handle = null;
         
        if (_responseDic.TryGetValue(code, out handle))
        {
            // The cast holds because AddNetResponse stores only Action<ClientResponse> values.
            Action<ClientResponse> act = (Action<ClientResponse>)handle;
            act(response);
            LuaController.instance().CallMsgLuaFunction(response.headCode, response.m_param, response.message);
            return true;
        }
        return false;
    }
}
