/*
 * Bridges Lua scripts to the C# side of the game through one lazily created instance. Handlers are
 * registered per gate-server code or HTTP url, and the socket and HTTP handlers for that key are
 * rerouted to OnMsgLuaFunction or OnHttpLuaFunction, which look the Lua function up again and call
 * it with the response. Outgoing HTTP requests are signed with an MD5 over the sorted fields.
 * Button events are kept per GameObject and event type so the matching Remove call can detach and
 * dispose the Lua function. Sprites, materials and animator controllers come from a preloaded
 * atlas or from asynchronous bundle loads, with the target component carried in the resource's
 * assetParams list until a completion handler consumes it.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using XLua;
using System.Security.Cryptography;
using System.Text;

using Newtonsoft.Json;
using System.Linq;

public class LuaController : Controller
{
    private static LuaController _instance;
    private GameObject IconParent;

	//网络协议处理
	public Dictionary<int, LuaFunction> luaFuntions = new Dictionary<int, LuaFunction>();
    /// <summary>
    /// Handlers here are not hooked to the socket; they run only when CallMsgLuaFunction is called
    /// with their code.
    /// </summary>
    public Dictionary<int, LuaFunction> luaFuntions2 = new Dictionary<int, LuaFunction >();
    /// <summary>
    /// HTTP url to Lua handler, matched against response.httpUrl in OnHttpLuaFunction.
    /// </summary>
    public Dictionary<string, LuaFunction> luaFuntionStr = new Dictionary<string, LuaFunction >();
    
	/// <summary>
	/// One dictionary per event type, so a GameObject can hold one Lua function for each of click,
	/// down, up, enter and exit at the same time.
	/// </summary>
	private Dictionary<GameObject, LuaFunction> buttonsClick = new Dictionary<GameObject, LuaFunction>();	//按钮注册

	private Dictionary<GameObject, LuaFunction> buttonsDown = new Dictionary<GameObject, LuaFunction>();	    //按钮注册
	private Dictionary<GameObject, LuaFunction> buttonsUp = new Dictionary<GameObject, LuaFunction>();	    //按钮注册
	private Dictionary<GameObject, LuaFunction> buttonsEnter = new Dictionary<GameObject, LuaFunction>();	//按钮注册
	private Dictionary<GameObject, LuaFunction> buttonsExit = new Dictionary<GameObject, LuaFunction>();	//按钮注册

    public LuaController()
    {
        if(_instance != null)
        {
            throw new Exception("LuaController 单例！");
        }
    }
    /// <summary>
    /// Creates the instance on first call and returns the same one afterwards.
    /// </summary>
    public static LuaController instance()
    {
        if (_instance == null)
        {
            _instance = new LuaController();
        }
        return _instance;
    }
	public void AddGateServerListener (int code, LuaFunction function)
	{
		LuaFunction _function = null;
		
		// The first registration for a code wins; a later call for the same code only logs and
		// keeps the earlier function.
		if (luaFuntions.TryGetValue (code, out _function))
		{
			LogUtil.info ("lua函数已经注册");
			return;
		}
		
		luaFuntions.Add (code, function);
		
		// Any existing socket handler for the code is removed first so that responses for it route
		// only to the Lua dispatcher registered below.
		if (SocketEventHandle.Instance.GetNetCommandAction (code))
		{
			SocketEventHandle.Instance.RemoveNetResponse (code);
		}
		
		// Hands the code to the other AddGateServerListener overload with OnMsgLuaFunction as the
		// response handler; the Lua function itself is looked up per response from luaFuntions.
		AddGateServerListener (code, OnMsgLuaFunction);
	}
	public void OnMsgLuaFunction(ClientResponse response)
    {
        LuaFunction _function = null;
		
		// A code stored with a null function logs an error; a code never stored logs an info line;
		// either way nothing is called.
		if(luaFuntions.TryGetValue(response.headCode , out _function ))
        {

            if (_function != null)
            {
                _function.Call(response.message);
            }
            else
            {
                LogUtil.error("lua函数出错  LuaFunction error   .."+" headCode="+response.headCode);
			}
			return;
		}
		LogUtil.info ("lua函数未注册");
	}
   /// <summary>
   /// Wraps the payload in a ClientRequest and sends it over the game socket; isShowUI is passed
   /// through unchanged to ShowLoadUI.
   /// </summary>
   public  void SendGateNetPacket(int code,string data,int isShowUI)
   {
        ClientRequest request=new ClientRequest();
        request.headCode = code;
        request.messageContent = data;
        request.ShowLoadUI = isShowUI;
        GameSocket.Instance.SendMsg(request);
   }

	///添加gate server监听
	public void AddGateServerListener2 (int code, LuaFunction function)
	{
		LuaFunction _function = null;
		
		// Same first-wins rule as AddGateServerListener, but nothing is registered with the
		// socket.
		if (luaFuntions2.TryGetValue (code, out _function))
		{
			LogUtil.info ("lua函数已经注册");
			return;
		}
		
		luaFuntions2.Add (code, function);
	}
    /// <summary>
    /// Does nothing when no function is stored for the code. The args array and parm go to Lua as
    /// two arguments, array first.
    /// </summary>
    public void CallMsgLuaFunction(int code, string parm, params System.Object[] args)
    {
        LuaFunction _function = null;

        if (luaFuntions2.TryGetValue(code, out _function))
        {
            _function.Call(args,parm);
        }
        
    }
    public void AddHttpServerListener(string code, LuaFunction function)
    {
        LuaFunction _function = null;

        // First registration for a url wins; duplicates only log.
        if (luaFuntionStr.TryGetValue(code, out _function))
        {
            LogUtil.info("lua函数已经注册");
            return;
        }

        luaFuntionStr.Add(code, function);

        // Removes an existing HTTP handler for the url before routing it to OnHttpLuaFunction,
        // mirroring the gate-server path.
        if (HttpEventHandle.Instance.GetNetCommandAction(code))
        {
            HttpEventHandle.Instance.RemoveNetResponse(code);
        }

        AddHttpServerListener(code, OnHttpLuaFunction);
    }
    public void OnHttpLuaFunction(ClientResponse response)
    {
        LuaFunction _function = null;

        if (luaFuntionStr.TryGetValue(response.httpUrl, out _function))
        {

            if (_function != null)
            {
                // The second Lua argument is httpUrl2 when it is set, otherwise m_param.
                if (string.IsNullOrEmpty(response.httpUrl2))
                {
                    _function.Call(response.message, response.m_param);
                }
                else
                {
                    _function.Call(response.message, response.httpUrl2);
                }
            }
            else
            {
                // The log shows headCode even though this path is keyed by httpUrl.
                LogUtil.error("lua函数出错  LuaFunction error   .." + " headCode=" + response.headCode);
            }
            return;
        }
        LogUtil.info("lua函数未注册");
    }


    //发送网络请求
    public void SendHttpRequest(string url, string json ,string _token)
    {

        // Signing: the JSON keys plus Token are sorted in ASCII order and joined as key@value with "!" between
        // pairs, the secret is appended with no separator, and the MD5 goes out as uppercase hex
        // in SignToken. For example, {"b":"2","a":"1"} with no token signs "a@1!b@2" followed by
        // the secret.
        string gValues = string.Empty;
        string gSecret = "YOUR_SIGN_SECRET";

        // Parsed twice so the two dictionaries are independent: sendRoot becomes the posted body,
        // while sendRoot2 gets the Token added for signing only, so the body never carries that
        // Token entry.
        Dictionary<string, string> sendRoot = null;
        Dictionary<string, string> sendRoot2 = null;
     
        

        if (!string.IsNullOrEmpty(json))
        {
            sendRoot = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            sendRoot2 = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
        }

        // An empty or null json leaves sendRoot2 null here; an empty dictionary keeps the sort and
        // join steps working.
        if (sendRoot2 == null) {
            sendRoot2 = new Dictionary<string, string>();
        }

        if (!string.IsNullOrEmpty(_token))
        {
            // The token given replaces a "Token" key that the JSON may already hold.
            sendRoot2["Token"] = _token;
        }
        



        // Ordinal sort compares character codes, so uppercase keys come before lowercase ones:
        // keys "b", "Token", "a" sort as "Token", "a", "b".
        List<string> keyList = sendRoot2.Keys.ToList<string>();
        //按Ascii顺序排列在；
        keyList.Sort(string.CompareOrdinal);
        for (int i = 0; i < keyList.Count; i++)
        {
            gValues += "!" + keyList[i] + "@" + sendRoot2[keyList[i]];
        }
        // Each pair was prefixed with "!", so the first character is dropped to leave separators
        // only between pairs; with no keys nothing was appended and the string stays empty.
        if (keyList.Count > 0)
            gValues = gValues.Remove(0, 1);



        LogUtil.debug(gValues + "---" + url);
        
        gValues = gValues + gSecret;

        MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();

        byte[] inputBytes = Encoding.UTF8.GetBytes(gValues);
        byte[] md5Bytes = md5CSP.ComputeHash(inputBytes, 0, inputBytes.Length);

        md5CSP.Clear();

        string SignToken = string.Empty;
        // Convert.ToString with base 16 gives "a" for 10, so PadLeft(2) makes it "0a"; the 16 MD5
        // bytes therefore yield exactly 32 characters, and the later PadLeft(32) does not change
        // the length.
        for (int i = 0; i < md5Bytes.Length; i++)
        {
            SignToken += Convert.ToString(md5Bytes[i], 16).PadLeft(2, '0');
        }

        SignToken = SignToken.PadLeft(32, '0');


        SignToken = SignToken.ToUpper();


        if (sendRoot ==null)
        {
            sendRoot = new Dictionary<string, string>();
        }

        // A SignToken already in the caller's JSON is kept as is, and that key was also part of
        // the signed string.
        if (!sendRoot.ContainsKey("SignToken"))
        {
            sendRoot.Add("SignToken", SignToken);
        }

        // The token goes to HttpManager as a separate argument, apart from the body.
        SingletonMono<HttpManager>.Instance.POSTRequest(url, sendRoot, _token);
    }
    //10个增加按钮事件接口
	public void AddClick(GameObject go, LuaFunction luafunc)
	{
		if(go == null || luafunc == null)
		{
			return;
		}
		// A second AddClick for the same object logs an error and keeps the first function; call
		// RemoveClick first to replace it.
		if(buttonsClick.ContainsKey(go)) {LogUtil.error("重复注册同一个对象 按钮点击！！！！！"); return;}
		buttonsClick.Add(go, luafunc);
		// The handler calls the Lua function with the GameObject that fired the event; the event's
		// args and params are not forwarded.
		EventTriggerListener.Get(go).SetEventHandle(EnumTouchEventType.OnClick,delegate(GameObject _listener, object _args, object[] _params) {
			luafunc.Call(_listener);      
		});
	}
	public void RemoveClick(GameObject go)
	{
		if(go == null) return;
		LuaFunction luafunc = null;
		// Only objects registered through AddClick are touched; the handler is detached, the entry
		// dropped and the LuaFunction disposed, so it must not be called after this.
		if(buttonsClick.TryGetValue(go, out luafunc))
		{
			EventTriggerListener.Get(go).RemoveEventHandle(EnumTouchEventType.OnClick);
			buttonsClick.Remove(go);
			luafunc.Dispose();
			luafunc = null;
		}
	}
   
	public void AddBtnDown(GameObject go, LuaFunction luafunc)
	{
		if(go ==null || luafunc == null)
		{
			return;
		}
		// Same rules as AddClick, for the press-down event.
		if(buttonsDown.ContainsKey(go)) {LogUtil.error("重复注册同一个对象 按钮按下事件！！！！！"); return;}
		buttonsDown.Add(go, luafunc);
		EventTriggerListener.Get(go).SetEventHandle(EnumTouchEventType.OnDown,delegate(GameObject _listener, object _args, object[] _params) {
			luafunc.Call(_listener);      
		});
	}
	public void RemoveBtnDown(GameObject go)
	{
		if(go == null) return;
		LuaFunction luafunc = null;
		// Undoes AddBtnDown: detaches the handler, drops the entry and disposes the Lua function.
		if(buttonsDown.TryGetValue(go, out luafunc))
		{
			EventTriggerListener.Get(go).RemoveEventHandle(EnumTouchEventType.OnDown);
			buttonsDown.Remove(go);
			luafunc.Dispose();
			luafunc = null;
		}
	}
    
	public void AddBtnUp(GameObject go, LuaFunction luafunc)
	{
		if(go == null  || luafunc == null)
		{
			return;
		}
		// Same rules as AddClick, for the release event.
		if(buttonsUp.ContainsKey(go)) {LogUtil.error("重复注册同一个对象 按钮按起事件！！！！！"); return;}
		buttonsUp.Add(go, luafunc);
		EventTriggerListener.Get(go).SetEventHandle(EnumTouchEventType.OnUp,delegate(GameObject _listener, object _args, object[] _params) {
			luafunc.Call(_listener);      
		});
	}
	public void RemoveBtnUp(GameObject go)
	{
		if(go == null) return;
		LuaFunction luafunc = null;
		// Undoes AddBtnUp in the same order as RemoveClick.
		if(buttonsUp.TryGetValue(go, out luafunc))
		{
			EventTriggerListener.Get(go).RemoveEventHandle(EnumTouchEventType.OnUp);
			buttonsUp.Remove(go);
			luafunc.Dispose();
			luafunc = null;
		}
	}
	public void AddBtnEnter(GameObject go, LuaFunction luafunc)
	{
		if(go == null || luafunc == null)
		{
			return;
		}
		// Same rules as AddClick, for the pointer-enter event.
		if(buttonsEnter.ContainsKey(go)) {LogUtil.error("重复注册同一个对象 注册按钮选择事件！！！！！"); return;}
		buttonsEnter.Add(go, luafunc);
		EventTriggerListener.Get(go).SetEventHandle(EnumTouchEventType.OnEnter,delegate(GameObject _listener, object _args, object[] _params) {
			luafunc.Call(_listener);      
		});
	}
	public void RemoveBtnEnter(GameObject go)
	{
		if(go == null) return;
		LuaFunction luafunc = null;
		// Undoes AddBtnEnter in the same order as RemoveClick.
		if(buttonsEnter.TryGetValue(go, out luafunc))
		{
			EventTriggerListener.Get(go).RemoveEventHandle(EnumTouchEventType.OnEnter);
			buttonsEnter.Remove(go);
			luafunc.Dispose();
			luafunc = null;
		}
	}
	public void AddBtnExit(GameObject go, LuaFunction luafunc)
	{
		if(go == null || luafunc == null)
		{
			return;
		}
		// Same rules as AddClick, for the pointer-exit event.
		if(buttonsExit.ContainsKey(go)) {LogUtil.error("重复注册同一个对象 注册按钮选择事件！！！！！"); return;}
		buttonsExit.Add(go, luafunc);
		EventTriggerListener.Get(go).SetEventHandle(EnumTouchEventType.OnExit,delegate(GameObject _listener, object _args, object[] _params) {
			luafunc.Call(_listener);      
		});
	}
    
	public void RemoveBtnExit(GameObject go)
	{
		if(go == null) return;
		LuaFunction luafunc = null;
		// Undoes AddBtnExit in the same order as RemoveClick.
		if(buttonsExit.TryGetValue(go, out luafunc))
		{
			EventTriggerListener.Get(go).RemoveEventHandle(EnumTouchEventType.OnExit);
			buttonsExit.Remove(go);
			luafunc.Dispose();
			luafunc = null;
		}
	}
	public void LoadImage(string path, Image image)
	{

        // The coroutine is started through the main-thread queue, so LoadImage can be called from
        // other threads.
        Loom.QueueOnMainThread(() =>
        {
            SingletonMono<CoroutineController>.Instance.StartCoroutine(LoadImg(path, image));
        }); 

	}
	private IEnumerator LoadImg(string path, Image _image)
	{
		WWW www = new WWW(path);
		// Suspends until the download finishes or fails.
		yield return  www;
        if (www != null)
        {
            if (www.error != null)
            {
                LogUtil.debug("error is :" + www.error);
                LogUtil.debug("没有加载到图片");
            }
            else
            {
                Texture2D texture = www.texture;
                byte[] bytes = texture.EncodeToPNG();
                // The whole downloaded texture becomes the sprite, with its pivot at the
                // bottom-left corner.
                Sprite sp = Sprite.Create(texture,
                   new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));

                if (_image != null)
                {
                    _image.sprite = sp;
                }
                else
                {
                    LogUtil.debug("Image为null");
                }
            }
        }
        else
        {
            LogUtil.debug("没有加载到图片");
        }
        // The request is disposed on every path once the coroutine resumes, including when it
        // reported an error.
        www.Dispose();
	}
	public Sprite GetSprite(string path)
	{
		return Resources.Load (path,typeof(Sprite)) as Sprite;
	}
	public void LogUtils(string data)
	{
		LogUtil.debug(data);
	}
	public void LogUtilError(string data)
	{
		LogUtil.error(data);
	}
	public bool isNull(object _obj)
	{
		if (_obj == null)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns the sibling index of the last child, which equals childCount - 1: three children
	/// give 2. With no children the result is 0, the same as with exactly one child.
	/// </summary>
	public int SetLayerBestTop(Transform transF)
	{
		int topIndex = 0;
		//找到最大的SiblingIndex
		int childIndex = transF.childCount - 1;
		if (childIndex >= 0)
		{
			Transform childTransform = transF.GetChild(childIndex);
			topIndex = childTransform.GetSiblingIndex();
		}
		return topIndex;
	}
	public void loadTexture(string name,Image image)
    {
        // The preloaded "atl_ui" atlas is tried first; a bundle load is only a fallback, and it
        // completes asynchronously.
        GameObject obj = Singleton<AssetBundlePreLoad>.Instance.GetGameObject("atl_ui");
		
		if (obj != null)
		{
			SpriteData sd = obj.GetComponent<SpriteData>();
			Sprite sp = sd.GetSprite(name);
			if(sp != null)
			{
				image.sprite = sp;
			}
			else
			{
				// When the atlas exists but lacks the sprite and no resource info is found, the
				// image is left unchanged and nothing is logged.
				ResourceInfo info =ResourceManager.getInfoById(name);
				

				if (info != null)
                {
                    // The Image travels on the shared info's assetParams list;
                    // onLoaderCompleteHandler takes it back off when the bundle is ready.
                    info.assetParams.Add(image);
                    LoaderManager.instance ().loadInfo (info, onLoaderCompleteHandler, null); 
				}
			}
		}
		else
		{
			ResourceInfo info =ResourceManager.getInfoById(name);

			
			if (info != null)
            {
                info.assetParams.Add(image);
				LoaderManager.instance ().loadInfo (info, onLoaderCompleteHandler, null);
            }
            else
            {
                LogUtil.error("资源为空 !!name：" + name);
            }
		}
    }
    public void onLoaderCompleteHandler(ResourceInfo info)
    {
		
		// The cast assumes the loaded info is an AssetBundleInfo; the sprite is fetched from its
		// bundle under info.id.
		AssetBundleInfo asset = info as AssetBundleInfo;


        List<System.Object> paramList = info.assetParams;
        if (paramList != null && paramList.Count > 0)
        {
			
            // Always reads index 0 and removes it, discarding non-Image entries until the first
            // Image, which gets the sprite before the loop stops. Example: with [X, ImageA,
            // ImageB], X is removed, ImageA gets the sprite and is removed, and ImageB remains
            // queued.
            int num = paramList.Count;
            for (int i = 0; i < num; i++)
            {
                
                if (paramList[0] is Image)
                {
					Image image = (Image)paramList[0];
					Sprite sp = asset.assetBundle.LoadAsset<Sprite>(info.id);
					
					image.sprite =sp;
                    info.assetParams.RemoveAt(0);
					
						
					break;
                }
                else
				{
					info.assetParams.RemoveAt(0);
				}
            }
        }
    }
	/// <summary>
	/// Like loadTexture, but also resizes the Image to the sprite's native size; when the atlas
	/// exists but lacks the sprite, no bundle fallback is tried and the image is left unchanged.
	/// </summary>
	public void loadTexture1(string name,Image image)
	{
		GameObject obj = Singleton<AssetBundlePreLoad>.Instance.GetGameObject("atl_ui");
		
		if (obj != null)
		{
			SpriteData sd = obj.GetComponent<SpriteData>();
			Sprite sp = sd.GetSprite(name);
			if(sp != null)
			{
				image.sprite = sp;
				image.SetNativeSize();
			}

		}
		else
		{
			ResourceInfo info =ResourceManager.getInfoById(name);

            if (info != null)
            {
                info.assetParams.Add(image);
				LoaderManager.instance ().loadInfo (info, onLoaderCompleteHandler1);
            }
            else
            {
                LogUtil.debug ("资源为空!!");
            }
		}

	}
	/// <summary>
	/// Same front-of-list consumption as onLoaderCompleteHandler, plus SetNativeSize after
	/// assigning the sprite.
	/// </summary>
	public void onLoaderCompleteHandler1(ResourceInfo info)
	{
		AssetBundleInfo asset = info as AssetBundleInfo;


		List<System.Object> paramList = info.assetParams;
		if (paramList != null && paramList.Count > 0)
		{

			int num = paramList.Count;
			for (int i = 0; i < num; i++)
			{

				if (paramList[0] is Image)
				{
					Image image = (Image)paramList[0];
					Sprite sp = asset.assetBundle.LoadAsset<Sprite>(info.id);

					image.sprite =sp;
					image.SetNativeSize();
					info.assetParams.RemoveAt(0);


					break;
				}
				else
				{
					info.assetParams.RemoveAt(0);
				}
			}
		}

	}
	/// <summary>
	/// Skips the atlas and always loads from a bundle, since the result is a Material rather than a
	/// sprite.
	/// </summary>
	public void loadMaterial(string name,Image image)
	{
		ResourceInfo info =ResourceManager.getInfoById(name);

        if (info != null)
        {
            info.assetParams.Add(image);
			LoaderManager.instance ().loadInfo (info, onLoaderCompleteMaterial);
        }
        else
        {
            LogUtil.debug ("资源为空!!");
        }
	}
    public void onLoaderCompleteMaterial(ResourceInfo info)
    {
		AssetBundleInfo asset = info as AssetBundleInfo;


        List<System.Object> paramList = info.assetParams;
        if (paramList != null && paramList.Count > 0)
        {
			
            // Same front-of-list consumption as the sprite handlers, assigning a Material to the
            // first queued Image.
            int num = paramList.Count;
            for (int i = 0; i < num; i++)
            {
                if (paramList[0] is Image)
                {
					Image image = (Image)paramList[0];
					Material ma = asset.assetBundle.LoadAsset<Material>(info.id);
					
					image.material =ma;
                    info.assetParams.RemoveAt(0);
					break;
                }
                else
				{
					info.assetParams.RemoveAt(0);
				}
            }
        }
    }
	public Sprite loadSprite(AssetBundle info ,string name)
	{
		return info.LoadAsset<Sprite>(name);
	}
	/// <summary>
	/// SpriteRenderer version of loadTexture, with one difference: when the atlas itself is missing
	/// it logs an error and does not try a bundle load.
	/// </summary>
	public void loadTexture2(string name,SpriteRenderer spRender)
	{
		GameObject obj = Singleton<AssetBundlePreLoad>.Instance.GetGameObject("atl_ui");
		
		if (obj != null)
		{
			SpriteData sd = obj.GetComponent<SpriteData>();
			Sprite sp = sd.GetSprite(name);
			if(sp != null)
			{
				spRender.sprite = sp;
			}
			else
			{
				ResourceInfo info =ResourceManager.getInfoById(name);

                if (info != null)
                {
                    info.assetParams.Add(spRender);
					LoaderManager.instance().loadInfo (info, onLoaderCompleteHandler2);
                }
                else
                {
                    LogUtil.debug("资源为空!!");
                }
			}
		}
		else
		{
			LogUtil.error("atlas is null !!");
		}
		
	}
    public void onLoaderCompleteHandler2(ResourceInfo info)
    {

        AssetBundleInfo asset = info as AssetBundleInfo;


        List<System.Object> paramList = info.assetParams;
        if (paramList != null && paramList.Count > 0)
        {

            // Consumes assetParams from the front until the first SpriteRenderer, which gets the
            // sprite; entries after it stay queued.
            int num = paramList.Count;
            for (int i = 0; i < num; i++)
            {

                if (paramList[0] is SpriteRenderer)
                {
                    SpriteRenderer spriteRenderer = (SpriteRenderer)paramList[0];
                    Sprite sp = asset.assetBundle.LoadAsset<Sprite>(info.id);

                    spriteRenderer.sprite = sp;
                    info.assetParams.RemoveAt(0);


                    break;
                }
                else
                {
                    info.assetParams.RemoveAt(0);
                }
            }
        }
    }


    /// <summary>
    /// Atlas lookup only: returns null when the atlas is missing or does not contain the sprite,
    /// and never starts a bundle load.
    /// </summary>
    public Sprite getSprite(string name)
    {
        GameObject obj = Singleton<AssetBundlePreLoad>.Instance.GetGameObject("atl_ui");

        Sprite sp = null;
        if (obj != null)
        {
            SpriteData sd = obj.GetComponent<SpriteData>();
            sp = sd.GetSprite(name);
        }
        else
        {
            LogUtil.error("atlas is null !!");
        }
        return sp;
    }


    /// <summary>
    /// The Lua callback rides on assetParams and later receives the loaded Sprite instead of a
    /// component being assigned.
    /// </summary>
    public void loadTexture3(string name, LuaFunction function)
    {
        ResourceInfo info = ResourceManager.getInfoById (name);
        if (info != null)
        {
            info.assetParams.Add(function);
			LoaderManager.instance ().loadInfo (info, onLoaderCompleteHandler3); 
        }
        else
        {
            LogUtil.debug("资源为空!!");
        }
    }
    /// <summary>
    /// Bundles used by loadTexture3, kept so UnloadTexture3Budle can release them later.
    /// </summary>
    private Dictionary<string, AssetBundleInfo> LoadTexture3Budle = new Dictionary<string, AssetBundleInfo>();

    public void onLoaderCompleteHandler3(ResourceInfo info)
    {

        AssetBundleInfo asset = info as AssetBundleInfo;


        List<System.Object> paramList = info.assetParams;
        if (paramList != null && paramList.Count > 0)
        {

            int num = paramList.Count;
            for (int i = 0; i < num; i++)
            {

                // The first queued LuaFunction is called with the sprite, and the bundle is
                // recorded under info.id for a later UnloadTexture3Budle.
                if (paramList[0] is LuaFunction)
                {
                    LuaFunction luaFun = (LuaFunction)paramList[0];
                    Sprite sp = asset.assetBundle.LoadAsset<Sprite>(info.id);
                    luaFun.Call(sp);
                    info.assetParams.RemoveAt(0);
                    Utils.Set(LoadTexture3Budle, info.id, asset);

                    break;
                }
                else
                {
                    info.assetParams.RemoveAt(0);
                }
            }
        }
    }
    /// <summary>
    /// Clears isLoaded and isLoading on the shared info and unloads the bundle with false, which
    /// keeps assets already taken from it, such as sprites handed to Lua; an unknown name does
    /// nothing.
    /// </summary>
    public void UnloadTexture3Budle(string name)
    {
        if (LoadTexture3Budle.ContainsKey(name))
        {
            AssetBundleInfo info = LoadTexture3Budle[name];
            info.isLoaded = false;
            info.isLoading = false;
            info.assetBundle.Unload(false);
            LoadTexture3Budle.Remove(name);
        }
    }
    public void loadAnimator(string name,Animator anim)
    {
        // The name is lowercased before lookup, so "Hero" and "hero" find the same resource.
        ResourceInfo info = ResourceManager.getInfoById (name.ToLower());
        if (info != null)
        {
            info.assetParams.Add(anim);
			LoaderManager.instance ().loadInfo (info, onLoaderAnimCompleteHandler1);
        }
        else
        {
            LogUtil.debug("动画资源为空!!");
        }
    }
    public void onLoaderAnimCompleteHandler1(ResourceInfo info)
    {
        AssetBundleInfo asset = info as AssetBundleInfo;


        List<System.Object> paramList = info.assetParams;
        if (paramList != null && paramList.Count > 0)
        {

            int num = paramList.Count;
            for (int i = 0; i < num; i++)
            {

                // The first queued Animator gets the RuntimeAnimatorController stored in the
                // bundle under info.id; entries after it stay queued.
                if (paramList[0] is Animator)
                {
                    Animator animator = (Animator)paramList[0];
                    RuntimeAnimatorController ac = asset.assetBundle.LoadAsset<RuntimeAnimatorController>(info.id);

                    animator.runtimeAnimatorController = ac;
                    info.assetParams.RemoveAt(0);


                    break;
                }
                else
                {
                    info.assetParams.RemoveAt(0);
                }
            }
        }
    }
}
