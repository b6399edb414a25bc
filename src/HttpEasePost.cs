/*
 * A singleton MonoBehaviour that sends form POSTs with the legacy WWW class to the URL exactly as
 * given, then hands the reply to HttpEventHandle's queue on the main thread. POSTRequest skips a
 * call whose URL equals the remembered oldUrl. oldUrl is cleared only when a request finishes, so
 * repeated calls for an in-flight URL are dropped. The coroutine builds the form and logs it with
 * the token masked, then waits for the reply. On failure it shows a network popup; on success it
 * wraps the text in a ClientResponse and queues either that response or a copy routed under
 * "Status".
 */
using System.Collections.Generic;
using UnityEngine;

public class HttpEasePost : SingletonMono<HttpEasePost>
{

    private bool isSendingRequest = false;
    private string oldUrl = string.Empty;
    private bool isConnect = true;

    public void POSTRequest(string url, Dictionary<string, string> param = null, string _token = "")
    {
        if (oldUrl == url)
        {
            isConnect = false;
        }
        oldUrl = url;

        if (isConnect)
        {
            StartCoroutine(POST(url, param, _token));
        }
        // Reset unconditionally, so a suppression only affects the current call.
        isConnect = true;
    }


    private System.Collections.IEnumerator POST(string url, Dictionary<string, string> param, string _token = "")
    {
        // yield return null only waits one frame, and the request still proceeds afterwards.
        if (string.IsNullOrEmpty(HttpURL.BASE_URL))
        {
            yield return null;
        }
        string headUrl = url;
        isSendingRequest = true;
        string strdata = "WWWForm....";
        WWWForm form = new WWWForm();
        if (param != null)
        {
            // The token is written into the caller's own dictionary.
            if (_token != string.Empty)
            {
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
            // With no parameters, the form carries only the Token field, even when the token is
            // empty.
            form.AddField("Token", _token);
        }

        LogUtil.debug("请求的url:" + url + "请求的参数：" + strdata+"请求的_token:"+(string.IsNullOrEmpty(_token) ? "" : "***"));

        WWW www = new WWW(url, form);
        yield return www;
        isSendingRequest = false;

        if (www.error != null)
        {
            LogUtil.debug("error is :" + www.error);
            Loom.QueueOnMainThread(() =>
            {
                GameController.popwin.ShowProgram1("当前网络不可用，请检查手机设置是否打开WIFI或移动网络!",null);
            });
            isConnect = true;
            oldUrl = string.Empty;

        }
        else
        {
            LogUtil.debug(url + "返回数据\n" + www.text);
            ClientResponse response = new ClientResponse();
            response.httpUrl = headUrl;
            response.message = www.text;
            try
            {
                response.data = fastJSON.JSON.Parse(www.text) as Dictionary<string, object>;
            }
            catch (System.Exception)
            {
                //不是JSON的返回当作没有数据，Status读作0
            }

            // When parsing failed, data is null and the comment above says Status reads as 0.
            response.status = JSONUtil.readInt(response.data, "Status");
            Loom.QueueOnMainThread(() =>
            {

                ClientResponse statusResponse = new ClientResponse();
                statusResponse.httpUrl = "Status";
                statusResponse.httpUrl2 = response.httpUrl;
                statusResponse.message = response.message;
                statusResponse.data = response.data;
                statusResponse.status = response.status;

                // Status 100 is delivered under its request URL. Any other status, including 0 for
                // unparsed replies, is delivered under the "Status" key with the URL kept in
                // httpUrl2.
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
            // Clearing oldUrl lets the same URL be requested again.
            oldUrl = string.Empty;
        }
        www.Dispose();
    }
}
