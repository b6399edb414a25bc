/*
 * A singleton MonoBehaviour that POSTs form data with UnityWebRequest to BASE_URL plus a relative
 * path, using a 10-second timeout, and queues the parsed reply for HttpEventHandle on the main
 * thread. POSTRequest skips a call only when both the path and the parameter dictionary match the
 * previous call. On a network or HTTP error it logs, calls the Lua function
 * GameHelper.HttpOutTimeEvent with the path and the JSON parameters, and hides the loading UI. On
 * success it hides the loading UI and builds a ClientResponse keyed by the relative path, with the
 * serialized parameters attached. That response is queued directly for status 100, or as a copy
 * keyed "Status" otherwise.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class HttpManager : SingletonMono<HttpManager>
{


    private bool isSendingRequest = false;
    private string oldUrl = string.Empty;
    Dictionary<string, string> oldparam;
    private bool isConnect = true;

    public void POSTRequest(string url, Dictionary<string,string> param=null,string _token="")
    {
        // Parameters are compared by reference. A new dictionary with identical contents still
        // sends, and two null parameter sets count as a match.
        if (oldUrl == url&&param==oldparam)
        {
            isConnect = false;
        }
        oldUrl = url;
        oldparam = param;
        if (isConnect)
        {
            StartCoroutine(POST(url, param,_token));
        }
		// Reset unconditionally, so a suppression only affects the current call.
		isConnect = true;
	}


	private System.Collections.IEnumerator POST(string url, Dictionary<string, string> param,string _token="")
    {
        if (string.IsNullOrEmpty(HttpURL.BASE_URL))
		{
			yield return null;
		}
		string headUrl = url; 
        isSendingRequest = true;
        // headUrl keeps the relative path, and the full URL is used only for sending and logging.
        // For example, "role/SignOut" is sent to BASE_URL followed by that path, while the
        // response is keyed "role/SignOut".
        url = HttpURL.BASE_URL + url;
		string strdata = "WWWForm....";
		WWWForm form = new WWWForm();
		if (param !=null)
		{
			if (_token != string.Empty)
			{
				// Because the token goes into the caller's dictionary, it also appears in the JSON
				// passed to Lua and in m_param.
				param["Token"] = _token;
			}
			foreach (KeyValuePair<string, string> kv in param)
			{
				form.AddField(kv.Key, kv.Value);
				strdata += kv.Key + ":" + (kv.Key == "Token" ? "***" : kv.Value);
			}
			LogUtil.debug(strdata);
		}
		else
		{
			form.AddField("Token", _token);
		}

		LogUtil.debug("请求的url:" + url + "请求的参数：" + strdata + "请求的_token:" + (string.IsNullOrEmpty(_token) ? "" : "***"));
		UnityWebRequest webRequest = UnityWebRequest.Post(url, form);
		// The timeout is in seconds.
		webRequest.timeout = 10;

		isSendingRequest = false;

        yield return webRequest.SendWebRequest();

        // Transport failures and HTTP error status codes both take this branch.
        if (webRequest.isNetworkError || webRequest.isHttpError)
        {
            UnityEngine.Debug.Log(webRequest.error);
            Loom.QueueOnMainThread(() =>
            {
                UnityEngine.Debug.LogError("当前 网络不可用，请检查手机设置是否打开WIFI或移动网络");
                LuaManager.Instance.CallFunction("GameHelper.HttpOutTimeEvent", headUrl, Newtonsoft.Json.JsonConvert.SerializeObject(param));
                GlobalDataScript.showLoadUI(false);
            });
            isConnect = true;
            // oldparam is left set, but the duplicate check needs both values to match, so
            // clearing oldUrl is enough to allow a repeat.
            oldUrl = string.Empty;

        }
        else
        {
            GlobalDataScript.showLoadUI(false);
            LogUtil.debug(url + "返回数据\n" + webRequest.downloadHandler.text);
            ClientResponse response = new ClientResponse();
            response.httpUrl = headUrl;
            response.message = webRequest.downloadHandler.text;
            try
            {
                response.data = fastJSON.JSON.Parse(webRequest.downloadHandler.text) as Dictionary<string, object>;
            }
            catch (System.Exception)
            {
                //不是JSON的返回当作没有数据，Status读作0
            }

            response.status = JSONUtil.readInt(response.data, "Status");
			// m_param stays unset when there are no parameters.
			if (param != null && param.Count > 0 )
			{
                response.m_param = JsonConvert.SerializeObject(param);
			}
            Loom.QueueOnMainThread(() =>
            {

                ClientResponse statusResponse = new ClientResponse();
                statusResponse.httpUrl = "Status";
                statusResponse.httpUrl2 = response.httpUrl;
                statusResponse.message = response.message;
                statusResponse.data = response.data;
                statusResponse.status = response.status;
				if (param != null && param.Count > 0)
				{
                    statusResponse.m_param = JsonConvert.SerializeObject(param);
				}


				// Status 100 goes under the request path; every other status goes under "Status",
				// with the path in httpUrl2.
				if (response.status== 100)
                {
                    HttpEventHandle.Instance._ClientResponseQueue.Enqueue(response);//非通用接口返回的数据
                }
                else
                {
                    HttpEventHandle.Instance._ClientResponseQueue.Enqueue(statusResponse);//过滤通用教程送过来的数据
                }


            });

            isConnect = true;
            oldUrl = string.Empty;
        }
        webRequest.Dispose();
    }
}
