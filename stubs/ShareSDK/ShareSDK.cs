// Stand-in for the ShareSDK plug-in component: sign-in and share through the clients listed in StreamingAssets/sharesdk.json.
using System.Collections;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    /// <summary>
    /// Installed clients come from Application.streamingAssetsPath + "/sharesdk.json", read in Awake:
    /// { "WeChat": { "authorized": false, "answer": "Success", "openID": "..", "userName": "..", ... }, "QQ": {..} }.
    /// A platform listed there is installed; "authorized" (default false) says it starts authorized;
    /// "answer" (Success, Fail or Cancel; default Success) is how Authorize, GetUserInfo and ShareContent end;
    /// every other field is the account, given as it is by GetAuthInfo and GetUserInfo.
    /// WeChatMoments goes through the WeChat client. Answers come through the handlers, next frame.
    /// </summary>
    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler showUserHandler;
        public EventHandler shareHandler;

        private JObject clients = new JObject();
        private int lastReqID;

        private void Awake()
        {
            string path = Application.streamingAssetsPath + "/sharesdk.json";
            if (File.Exists(path))
            {
                clients = JObject.Parse(File.ReadAllText(path));
            }
        }

        private JObject Client(PlatformType type)
        {
            if (type == PlatformType.WeChatMoments)
            {
                type = PlatformType.WeChat;
            }
            return clients[type.ToString()] as JObject;
        }

        public bool IsClientValid(PlatformType type)
        {
            return Client(type) != null;
        }

        public bool IsAuthorized(PlatformType type)
        {
            JObject client = Client(type);
            return client != null && (bool?)client["authorized"] == true;
        }

        public Hashtable GetAuthInfo(PlatformType type)
        {
            JObject client = Client(type);
            if (client == null)
            {
                return null;
            }
            Hashtable info = new Hashtable();
            foreach (JProperty field in client.Properties())
            {
                if (field.Name != "authorized" && field.Name != "answer")
                {
                    info[field.Name] = field.Value.Type == JTokenType.String ? (object)(string)field.Value : field.Value.ToString();
                }
            }
            return info;
        }

        /// <summary>
        /// Signs in: on Success the client is authorized; authHandler gets the answer (Fail without the client).
        /// </summary>
        public void Authorize(PlatformType type)
        {
            ResponseState state = Answer(type);
            if (state == ResponseState.Success)
            {
                Client(type)["authorized"] = true;
            }
            StartCoroutine(Respond(() => authHandler, state, type, state == ResponseState.Success ? null : Error(state)));
        }

        public void CancelAuthorize(PlatformType type)
        {
            JObject client = Client(type);
            if (client != null)
            {
                client["authorized"] = false;
            }
        }

        /// <summary>
        /// The account through showUserHandler.
        /// </summary>
        public void GetUserInfo(PlatformType type)
        {
            ResponseState state = Answer(type);
            StartCoroutine(Respond(() => showUserHandler, state, type, state == ResponseState.Success ? GetAuthInfo(type) : Error(state)));
        }

        public void ShareContent(PlatformType type, ShareContent content)
        {
            ResponseState state = Answer(type);
            Debug.Log("ShareSDK share to " + type + ": " + state + " " + content);
            StartCoroutine(Respond(() => shareHandler, state, type, state == ResponseState.Success ? null : Error(state)));
        }

        private ResponseState Answer(PlatformType type)
        {
            JObject client = Client(type);
            if (client == null)
            {
                return ResponseState.Fail;
            }
            string answer = (string)client["answer"];
            return answer == null ? ResponseState.Success : (ResponseState)System.Enum.Parse(typeof(ResponseState), answer);
        }

        private static Hashtable Error(ResponseState state)
        {
            Hashtable data = new Hashtable();
            data["error"] = state.ToString();
            return data;
        }

        /// <summary>
        /// Calls the handler set at answer time, next frame.
        /// </summary>
        private IEnumerator Respond(System.Func<EventHandler> handler, ResponseState state, PlatformType type, Hashtable data)
        {
            int reqID = ++lastReqID;
            yield return null;
            EventHandler h = handler();
            if (h != null)
            {
                h(reqID, state, type, data);
            }
        }
    }
}
