/*
 * Static helpers, callable from Lua through the XLua function types used here, that wrap Unity and
 * game services. They cover timers, object creation and destruction, UI opening and layering
 * through the UIManager singleton, popups, text and texture utilities, and a screenshot-sharing
 * pipeline. Sharing starts in CommonCaptureScreenshot, which stores the capture type in static
 * state and starts CaptureScreenshot on the main thread. That coroutine writes the screen to disk,
 * can pass the file through RotationTexture, and then hands the result to WeChatSharePng.
 * WeChatSharePng reads both the static capture type and the static share component, so GetShareSdk
 * must run before a share result arrives.
 */
using DG.Tweening;
using Spine.Unity;
using System;
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class LuaHelper
{

    /// <summary>
    /// Capture target set by the most recent CommonCaptureScreenshot call and read later by
    /// WeChatSharePng, so overlapping captures share one value.
    /// </summary>
    private static int mCaptureType = 1;
    /// <summary>
    /// Written alongside mCaptureType by CommonCaptureScreenshot.
    /// </summary>
    private static int mShareType = 1;
    public LuaHelper()
	{
      
    }
    /// <summary>
    /// Registers a timer whose callback calls the Lua function, and returns the id that DelTimer
    /// takes to cancel it. The null check runs each time the timer fires, so a null function gives
    /// a timer that does nothing.
    /// </summary>
    public static uint AddTimeHeap(int time,int interval, XLua.LuaFunction luafunc)
    {

        return TimerHeap.AddTimer((uint)time, interval, () =>
        {
            if (luafunc != null) luafunc.Call();
        });
    }
    /// <summary>
    /// Cancels a timer by the id that AddTimeHeap returned.
    /// </summary>
    public static void DelTimer(uint Index)
    {
        TimerHeap.DelTimer(Index);
    }

    /// <summary>
    /// 销毁对象
    /// </summary>
    /// <param name="obj"></param>
    public static void DestroyGameObject(GameObject obj)
    {
        // Unity carries out the destruction at the end of the current frame, so other code can
        // still reach the object later in this frame.
        GameObject.Destroy(obj);
        obj = null;
    }

    /// <summary>
    /// 实例化
    /// </summary>
    /// <param name="obj"></param>
    public static GameObject InstiatantGameObject(GameObject obj)
    {
        return GameObject.Instantiate(obj);
    }

    /// <summary>
    /// 实例化一个预制体
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static GameObject InstiatantPrefab(string path)
    {
        // Only the exact empty string returns null here; every other path goes straight to
        // Resources.Load.
        if (path == string.Empty)
        {
            return null;
        }

        // The 'as' cast yields null when the loaded asset is not a GameObject.
        GameObject go = GameObject.Instantiate(Resources.Load(path)) as GameObject;

        return go;
    }

    public static AudioClip ResLoadAudio(string path)
    {      

        AudioClip res = null;
        UnityEngine.Object obj= Resources.Load(path);
        if (obj != null)
        {
            // Returns a fresh copy of the loaded clip rather than the cached asset; a path that
            // loads nothing gives null.
            res = GameObject.Instantiate(obj) as AudioClip;
        }
        return res;
    }

    /// <summary>
    /// 判断对象是否存在
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static  bool IsObjIsNull(GameObject go)
    {
        bool res = false;
        // Unity's implicit bool conversion is false for null and for destroyed objects, so true
        // means the object is alive, whatever the method name says.
        if (go)
        {
            res = true;
        }
        return res;
    }

    /// <summary>
    /// 判断动画是否存在
    /// </summary>
    /// <param name="anima"></param>
    /// <returns></returns>
    public static bool IsAnimaIsNull(Animator anima)
    {
        bool res = false;
        // Unity overloads != for components, so a destroyed Animator also counts as absent; true
        // means present.
        if (anima != null)
        {
            res = true;
        }
        return res;
    }

    /// <summary>
    /// 判断服务器 true:营运 false:测试
    /// </summary>
    /// <returns></returns>
    public static bool GetOperatingServer()
    {

        return HttpURLStatus.GetNetEaseUrlStatus();
    }
    public static bool GetGameServer()
    {
        // Returns the development switch from GameMain unchanged.
        return GameMain.OpenDevelop;
    }


    public static void AddEnumUIType(string uiName)
    {
        // Returns at once; the name is ignored.
        return;

    }
    /// <summary>
    /// 打开UI
    /// </summary>
    /// <param name="name"></param>
    /// <param name="isShow"></param>
    /// <param name="_params"></param>
    public static void OpenUI(string name, int isShow, params object[] _params)
    {
        // isShow 0 maps to false and 1 to true for UIManager.OpenUI; any other value opens
        // nothing. An empty params array selects the overload without extra arguments.
        if (isShow == 0)
        {
            if (_params.Length == 0)
            {
                Singleton<UIManager>.Instance.OpenUI(name, false);
            }
            else
            {
                Singleton<UIManager>.Instance.OpenUI(name, false, _params);
            }
        }
        else if (isShow == 1)
        {
            if (_params.Length == 0)
            {
                Singleton<UIManager>.Instance.OpenUI(name, true);
            }
            else
            {
                Singleton<UIManager>.Instance.OpenUI(name, true, _params);
            }
        }
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    /// <param name="name"></param>
    public static void CloseUI(string name)
    {
        Singleton<UIManager>.Instance.CloseUI(name);
    }

    public static void CloseUIAllAndBao(string name)
    {
        Singleton<UIManager>.Instance.CloseUIAllAndBao(name);
    }

    /// <summary>
    /// 获取UI
    /// </summary>
    /// <returns></returns>
    public static bool GetUI(string name)
    {
        bool exists = false;
        // True whenever UIManager returns a non-null object for the name.
        GameObject uiGo = Singleton<UIManager>.Instance.GetUIGameObject(name);
        if (uiGo != null)
        {
            exists = true;
        }
        return exists;
    }

    /// <summary>
    /// 获取UI
    /// </summary>
    /// <returns></returns>
    public static GameObject GetUIObj(string name)
    {
        GameObject uiGo = Singleton<UIManager>.Instance.GetUIGameObject(name);
        return uiGo;
    }

    /// <summary>
    /// 设置父对象
    /// </summary>
    /// <param name="child"></param>
    /// <param name="parent"></param>
    public static void SetParentTrf(Transform child, Transform parent)
    {
        // A null child or parent leaves the hierarchy as it is instead of throwing; the
        // one-argument SetParent keeps the child's world position.
        if (child == null || parent == null)
            return;
        child.SetParent(parent);
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    /// <param name="name"></param>
    public static void HideUI(string name)
    {
        GameObject uiGo = Singleton<UIManager>.Instance.GetUIGameObject(name);
        if (uiGo != null)
        {
            // Lua-driven UIs are tried first. Otherwise the component is looked up by a type name
            // equal to the UI name, so the fallback hides something only when the UI name matches
            // its BaseUI subclass name.
            LuaBaseUI go_luabase = uiGo.GetComponent<LuaBaseUI>();
            if (go_luabase != null)
            {
                go_luabase.hide();
            }
            else
            {
                BaseUI baseui = uiGo.GetComponent(name) as BaseUI;
                if (baseui != null)
                {
                    baseui.hide();
                }
            }
        }
    }

    /// <summary>
    /// 切换图层
    /// </summary>
    /// <param name="go"></param>
    /// <param name="uiLayer"></param>
    public static void LayerChangeUI(GameObject go, int uiLayer)
    {
        // The integer is cast without a range check, so it must match an EnumLayer value.
        EnumLayer _enumLayer = (EnumLayer)uiLayer;
        Singleton<UIManager>.Instance.LayerChange(go, _enumLayer);
    }

    /// <summary>
    /// popWin 二级弹窗1,2
    /// </summary>
    /// <param name="message"></param>
    public static void PoPwinShowProgram3(string message)
    {
        // Shows the one-button popup with no callback.
        GameController.popwin.ShowProgram1(message, null);
    }
    public static void PoPwinShowProgram1(string message, XLua.LuaFunction function1)
    {
        // function1 must not be null, because Cast is called on it before the popup opens.
        GameController.popwin.ShowProgram1(message, function1.Cast<Action>());
    }

    /// <summary>
    /// popWin 二级弹窗1,2
    /// </summary>
    /// <param name="message"></param>
    /// <param name="function1"></param>
    /// <param name="function2"></param>
    private static void PoPwinShowProgram2(string message, XLua.LuaFunction function1, XLua.LuaFunction function2)
    {
        // Both Lua functions are converted to Actions before the two-button popup is shown, so
        // neither may be null.
        GameController.popwin.ShowProgram2(message, function1.Cast<Action>(), function2.Cast<Action>());
    }
    /// <summary>
    /// 多点触碰
    /// </summary>
    /// <param name="close"></param>
    public static void CloseMultiTouch(bool close)
    {
        // The argument is assigned directly, so passing true enables multi-touch, whatever the
        // method name says.
        Input.multiTouchEnabled = close;
    }

    /// <summary>
    /// 设置尺寸
    /// </summary>
    /// <param name="rtrf"></param>
    /// <param name="axisEnum">0:Horizontal水平 1:Vertical垂直</param>
    /// <param name="value"></param>
    public static void SetSizeWithCurrentAnchors(RectTransform rtrf, int axisEnum, float value)
    {
        // 0 selects Horizontal and 1 Vertical in RectTransform.Axis; the size is applied relative
        // to the current anchors.
        rtrf.SetSizeWithCurrentAnchors((RectTransform.Axis)axisEnum, value);
    }

    /// <summary>
    /// 设置图片大小
    /// </summary>
    /// <param name="img"></param>
    public static void SetNativeSizeImage(UnityEngine.UI.Image img)
    {
        img.SetNativeSize();
    }

    /// <summary>
    /// 设置文字长度
    /// </summary>
    /// <param name="text"></param>
    /// <param name="textContent"></param>
    public static void ChangeTextLength(UnityEngine.UI.Text text, string textContent)
    {
        // Length is measured in bytes of Encoding.Default, so a multi-byte character counts for
        // more than one toward the 40-byte limit.
        int byteLength = Encoding.Default.GetBytes(textContent).Length;
        char[] txtchar = textContent.ToCharArray();
        string result = string.Empty;

        if (byteLength > 40)
        {
            int byteCount = 0, charCount = 0;
            // Counts characters until more than 40 bytes have accumulated. The check comes before
            // the addition, so the loop stops one character after the limit is crossed.
            for (int i = 0; i < txtchar.Length; i++)
            {
                if (byteCount > 40)
                {
                    break;
                }
                byteCount += Encoding.Default.GetBytes(txtchar[i].ToString()).Length;
                charCount += 1;
            }
            // Example with one byte per character and 50 characters: the loop counts 41
            // characters, so the newline goes in at index 39. With three bytes per character it
            // stops after 14 and inserts at 12. At most one line break is inserted.
            result = textContent.Insert(charCount - 2, "\n");

        }
        else
        {
            result = textContent;
        }
        // Trim also removes a newline that ends up at either end of the result.
        text.text = result.Trim();
    }

    /// <summary>
    /// 获取单位文字
    /// </summary>
    /// <param name="ascii1"></param>
    /// <param name="ascii2"></param>
    /// <returns></returns>
    public static string GetUnitString(int ascii1, int ascii2)
    {
        string res = string.Empty;
        // Both codes must lie in 65 to 90, the ASCII capitals, or the result is an empty string.
        // Example: 65 and 66 give "AB".
        if ((ascii1 < 65 || ascii1 > 90) || (ascii2 < 65 || ascii2 > 90))
        {
            return res;
        }
        char n_char1 = Convert.ToChar(ascii1);
        string n_str1 = n_char1.ToString();
        char n_char2 = Convert.ToChar(ascii2);
        res = n_str1 + n_char2.ToString();
        return res;
    }

    /// <summary>
    /// 方向炮塔
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="a1"></param>
    /// <param name="a2"></param>
    public static void SetDirect(GameObject obj, Vector3 a1, Vector3 a2)
    {
        // Vector3.Angle from +X returns 0 to 180, so the sign of y turns it into a signed angle,
        // and 180 is added afterwards. Example: a1 at the origin and a2 at (1,1) gives 45, which
        // stays positive, so the Z rotation is 225.
        Vector3 dir = a2 - a1;
        //计算角度
        float rotationZ = Vector3.Angle(Vector3.right, dir);
        if(dir.y < 0)
        {
            rotationZ = -rotationZ;
        }
        obj.transform.localRotation = Quaternion.Euler(0, 0, rotationZ + 180);
    }
   
    /// <summary>
    /// 获取单位字符串
    /// </summary>
    /// <param name="letter"></param>
    /// <returns></returns>
    public static string GetUnitAugment(string letter, bool isAugment = true)
    {
        // Copies every character and shifts only the last one by one code, up or down according to
        // isAugment. Example: "AB" gives "AC", or "AA" when isAugment is false. An empty string
        // returns empty, and Convert.ToByte throws for a last character above code 255.
        char[] n_char = letter.ToCharArray();
        string n_str = string.Empty;
        for (int i = 0; i < n_char.Length; i++)
        {
            if (i == n_char.Length - 1)
            {
                int n_num = Convert.ToByte(n_char[i]);
                if (!isAugment)
                    n_num -= 1;
                else
                    n_num += 1;
                n_str += Convert.ToChar(n_num);
                Debug.Log(n_num);
                return n_str;
            }
            n_str += n_char[i];
        }
        return n_str;
    }

    /// <summary>
    /// 获取登录类型 iOS 2 Editor 4
    /// </summary>
    /// <returns></returns>
    public static int GetChannelID()
    {
        // Always returns 4, the Editor value in the summary.
        return 4;
    }

    /// <summary>
    /// 绑定spine回调
    /// </summary>
    /// <param name="action"></param>
    /// <param name="skeletonAnimation"></param>
    public static void BindSpineCallBack(UnityEngine.Events.UnityAction action, SkeletonAnimation skeletonAnimation)
    {
        // Each call adds a new anonymous Complete handler, so binding the same animation
        // repeatedly runs the action several times. No reference is kept, so the handler cannot be
        // detached later.
        skeletonAnimation.state.Complete += delegate { action.Invoke(); };
    }

    /// <summary>
    /// 播放广告以及统计
    /// </summary>
    public static void PlayTopOnVideo(int posIndex)
    {
        // Forwards the position index to the ad manager's Invoke.
        TopOnManager.main.Invoke(posIndex);
    }

    //打开URL界面
    public static void ApplicationOpenURL(string URL)
    {
        // Null or empty URLs are ignored.
        if (string.IsNullOrEmpty(URL))
        {
            return;
        }
        Debug.Log("打开URL界面");
        Application.OpenURL(URL);
    }

    public static string GetTimeBySecond(long millisecond)
    {
        // Adds the milliseconds to the Unix epoch as ticks, then a fixed eight hours, independent
        // of the device time zone. Example: 3,600,000 ms is one hour after the epoch and shows as
        // 09:00 after the shift.
        System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0);
        long lTime = dateTime.Ticks + (millisecond * TimeSpan.TicksPerMillisecond);
        System.DateTime newdate = new System.DateTime(lTime).AddHours(8);
        string dateStr = newdate.ToString("yyyy-MM-dd HH:mm");
        return dateStr;
    }

    /// <summary>
    /// 手机震动
    /// </summary>
    public static void IphoneVibrate()
    {
        Handheld.Vibrate();
    }

    /// <summary>
    /// 获取当前平台类型 1:Android
    /// </summary>
    public static int GetPlatFormType()
    {
        return 1;
    }

    /// <summary>
    /// 获取Toggle组的当前的选择项
    /// </summary>
    /// <param name="TabGroup"></param>
    /// <returns></returns>
    public static string GetToggleName(UnityEngine.UI.ToggleGroup TabGroup)
    {
        string str = string.Empty;
        // ActiveToggles yields only toggles that are on. If several are on, the last one
        // enumerated wins; an empty string means none is on.
        var enabledToggles = TabGroup.ActiveToggles();
        foreach (var toggle in enabledToggles)
        {
            if (toggle.isOn)
            {
                str = toggle.name;
            }
        }
        return str;
    }

    /// <summary>
    /// Builds a texture with width and height swapped and moves pixel (x, y) to (y, width-1-x).
    /// Example: a 2x1 source becomes 1x2, with source (0,0) landing at (0,1) and (1,0) at (0,0).
    /// GetPixel needs a readable source texture.
    /// </summary>
    public static Texture2D rotateTexture2D(Texture2D preTexture2D)
    {
        //顺时针旋转 90度角
        int width = preTexture2D.width;
        int height = preTexture2D.height;
        Debug.Log("宽 width: " + width + " 高 height: " + height);
        Texture2D Texture = new Texture2D(height, width);
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                Color color = preTexture2D.GetPixel(x, y);
                Texture.SetPixel(y, width - 1 - x, color);
            }
        }
        // Apply uploads the SetPixel changes; without it the returned texture would show none of
        // them.
        Texture.Apply();
        Debug.Log("宽 width: " + Texture.width + " 高 height: " + Texture.height);
        return Texture;
    }
    //退出游戏
    public static void QuitLogin(string message)
    {
        // Only the confirm callback is supplied; the second is null. On confirm, every UI is
        // closed, the login module opens with "Login", saved player info is cleared, and the
        // heartbeat timer is closed and cleared.
        GameController.popwin.ShowProgram2(message, delegate
        {
            Debug.Log("取消心跳定时器3：" + Defines.CheckHeart);
            Singleton<UIManager>.Instance.CloseUIAll();
            Singleton<UIManager>.Instance.OpenUI("UILoginModule", true, "Login");
            PlayerPrefs.SetString("playerInfo", string.Empty);
            Debug.Log("取消心跳定时器2：" + Defines.CheckHeart);
            GlobalDataScript.CloseHeartTime();
            GlobalDataScript.ClearHeartTime();
        }, null);
    }

    public static GameObject NewSoundController()
    {

        // The root survives scene loads, and its child holds a looping AudioSource at pitch 1 for
        // music.
        GameObject soundController = new GameObject("SoundController");
        GameObject.DontDestroyOnLoad(soundController);
        soundController.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        soundController.transform.localScale = new Vector3(1f, 1f, 1f);

        GameObject color_music = new GameObject("Main_Music");
        color_music.transform.SetParent(soundController.transform);
        color_music.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        color_music.transform.localScale = new Vector3(1f, 1f, 1f);
        AudioSource asc = color_music.AddComponent<AudioSource>();
        asc.pitch = 1f;
        asc.loop = true;
        return soundController;
    }

    public static bool isNullAudioSource(GameObject obj)
    {
        // Returns true only when obj exists and carries an AudioSource, the reverse of what the
        // name suggests.
        if (obj == null)
        {
            return false;
        }
        AudioSource asc_color = obj.GetComponent<AudioSource>();

        if (asc_color == null)
        {
            return false;
        }
        return true;
    }

    public static GameObject NewGameObject(string name)
    {
        GameObject go = new GameObject(name);
        return go;
    }

    public static void CleanMemory()
    {
        // UnloadUnusedAssets runs asynchronously and is not awaited here, so the collection that
        // follows can start before the unload ends.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Returns the numbers 1 to length in random order, seeding Random from a new Guid's hash so
    /// each call differs. Each step picks an index below n, takes that value, moves the last live
    /// value into its slot and shrinks n, so no value repeats. Example for length 3: picking index
    /// 0 takes 1 and leaves [3,2], then index 1 takes 2 and leaves [3], then 3 gives [1,2,3]. Zero
    /// gives an empty array.
    /// </summary>
    public static int[] UseDoubleArrayToNonRepeatedRandom(int length)
    {
        System.Guid guid = Guid.NewGuid();
        int value = guid.GetHashCode();
        System.Random random = new System.Random(value);

        int[] result = new int[length];
        for (int i = 0; i < length; i++)
        {
            result[i] = i + 1;
        }
        int[] result_value = new int[length];
        int n = length;
        for (int j = 0; j < length; j++)
        {
            int index = random.Next(0, n);
            result_value[j] = result[index];
            result[index] = result[n - 1];
            n--;
        }
        return result_value;
    }

    public static void DoSize(Transform trf)
    {
        var rc = trf.GetComponent<RectTransform>();
        var ss = rc.sizeDelta;
        // Vector2 is a struct, so the tween animates the local copy and OnUpdate writes it back
        // each frame. The size goes from its current value to 42 by 22 over two seconds.
        DG.Tweening.DOTween.To(() =>
        {
            return ss;
        }, x =>
        {
            ss = x;
        }, new Vector2(42, 22), 2f).OnUpdate(() =>
        {
            rc.sizeDelta = ss;
        });
    }

    /// <summary>
    /// 设置UI深度
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="depth"></param>
    public static void AddCanvasDepth(GameObject obj, int depth)
    {
        Canvas canvas = obj.GetComponent<Canvas>();

        // A new Canvas gets overrideSorting and a GraphicRaycaster so it sorts on its own and
        // still receives clicks; an existing Canvas only has its order changed.
        if (canvas == null)
        {
            canvas = obj.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            obj.AddComponent<GraphicRaycaster>();
        }
        canvas.sortingOrder = depth;
    }
    public static void RemoveCanvasDepth(GameObject obj)
    {

        Canvas canvas = obj.GetComponent<Canvas>();
        // Both components are destroyed only when a GraphicRaycaster is present; the object is
        // deactivated in every case.
        if (canvas != null)
        {
            GraphicRaycaster graphicRaycaster = obj.GetComponent<GraphicRaycaster>();
            if (graphicRaycaster != null)
            {
                GameObject.Destroy(graphicRaycaster);
                GameObject.Destroy(canvas);
            }
        }
        obj.SetActive(false);
    }

    public static float GetPowNumber(float x, float y)
    {
        return Mathf.Pow(x, y);
    }

    public static void SetWidthAndHeight(GameObject obj, float width, float height)
    {
        if (obj != null)
        {
            // obj must have a RectTransform; sizeDelta equals the visible size only when the
            // anchors coincide.
            RectTransform trans =obj.GetComponent<RectTransform>();
            trans.sizeDelta = new Vector2(width, height);
        }
    }




    /// <summary>
    /// 退出游戏
    /// </summary>
    public static void GameOver()
    {
        Application.Quit();
    }

    public static void HUmengLoginKey(int code)
    {
        // Nothing happens if no object named GameMain exists or it lacks a HUmengManager
        // component.
        GameObject sdkObj = GameObject.Find("GameMain");
        if (sdkObj != null)
        {
            var huManager = sdkObj.GetComponent<HUmengManager>();
            if (huManager == null)
            {
                return;
            }

            string loginName = "本地渠道登录";
            // Codes 1 to 4 pick one of four platform login labels, and any other code keeps the
            // local-channel label. The first argument to onProfileSignIn is the same literal for
            // every code.
            switch (code)
            {
                case 1:
                    loginName = "QQ登录";
                    break;
                case 2:
                    loginName = "WeChat登录";
                    break;
                case 3:
                    loginName = "Google登录";
                    break;
                case 4:
                    loginName = "FaceBook登录";
                    break;
            }
            huManager.onProfileSignIn("Google", loginName);
        }
    }


    private static cn.sharesdk.unity3d.ShareSDK shareSDK;
    public static cn.sharesdk.unity3d.ShareSDK GetShareSdk()
    {
        // Looks the object up by name on every call and caches its component in the static field
        // that WeChatSharePng uses.
        GameObject ShareObject = GameObject.Find("ShareSDK");
        shareSDK = ShareObject.GetComponent<cn.sharesdk.unity3d.ShareSDK>();
        return shareSDK;
    }
    public static void ClearshareHandler(cn.sharesdk.unity3d.ShareSDK shareSDK)
    {
        // The parameter shadows the static field, so only the instance passed in is cleared.
        shareSDK.shareHandler = null;
        if (shareSDK.shareHandler == null)
        {
            LogUtil.debug("-----------------清空监听事件----C#");
        }
    }

    //截屏（微信分享)
    public static void CommonCaptureScreenshot(int CaptureType, int ShareType)
    {
        LogUtil.debug("--截屏(普通)" + CaptureType);
        // The capture type reaches WeChatSharePng through these static fields, not through the
        // callback arguments.
        mCaptureType = CaptureType;
        mShareType = ShareType;
        // Queued to the main thread because starting the coroutine and reading the screen use
        // Unity APIs that must run there. No rotation is requested, so CaptureScreenshot calls
        // WeChatSharePng directly.
        Loom.QueueOnMainThread(() =>
        {
            SingletonMono<CoroutineController>.Instance.StartCoroutine(LuaHelper.CaptureScreenshot(Application.persistentDataPath + "/ShotZM6Share" + GetPictureName() + ".png", false, LuaHelper.WeChatSharePng));
        });
    }

    //1微信好友 2微信朋友圈
    public static void WeChatSharePng(bool isComplete, string str, string pathName)
    {
        LogUtil.debug("--1截屏(普通)");
        // When isComplete is false, a generic failure popup is shown and nothing is shared.
        if (isComplete)
        {
            Debug.Log("截屏地址10：");
            cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();//创建分享内容的对象
            content.SetShareType((int)cn.sharesdk.unity3d.ContentType.Image);//分享图片
            Debug.Log("截屏地址12：");
            // pathName is relative to persistentDataPath, as both CaptureScreenshot and
            // RotationTexture pass it.
            content.SetImagePath(Application.persistentDataPath + "/" + pathName);
            // Types 1 and 2 both require the same client to be installed and differ only in target
            // platform, while 3 and 4 check their own clients. Any other value builds the content
            // but shares nothing.
            LogUtil.debug("--2截屏(普通)" + "mCaptureType:" + mCaptureType);
            content.SetTitle("【天道模拟器】");
            //微信好友
            if (mCaptureType == 1)
            {
                if (!shareSDK.IsClientValid(cn.sharesdk.unity3d.PlatformType.WeChat))
                {
                    GameController.popwin.ShowProgram1("您的设备没有安装微信,请安装微信后再登录。", null);
                    return;
                }
                shareSDK.ShareContent(cn.sharesdk.unity3d.PlatformType.WeChat, content);
            }
            //微信朋友圈
            else if (mCaptureType == 2)
            {
                if (!shareSDK.IsClientValid(cn.sharesdk.unity3d.PlatformType.WeChat))
                {
                    GameController.popwin.ShowProgram1("您的设备没有安装微信,请安装微信后再登录。", null);
                    return;
                }
                shareSDK.ShareContent(cn.sharesdk.unity3d.PlatformType.WeChatMoments, content);
            }
            //QQ FriendQQ  :3
            else if (mCaptureType == 3)
            {
                if (!shareSDK.IsClientValid(cn.sharesdk.unity3d.PlatformType.QQ))
                {
                    GameController.popwin.ShowProgram1("您的设备没有安装QQ,请安装QQ后再登录。", null);
                    return;
                }
                shareSDK.ShareContent(cn.sharesdk.unity3d.PlatformType.QQ, content);
            }
            //FaceBook
            else if (mCaptureType == 4)
            {
                LogUtil.debug("FaceBook--$$$$$$$$$$$$$$$$$4444444444444444444444");
                if (!shareSDK.IsClientValid(cn.sharesdk.unity3d.PlatformType.Facebook))
                {
                    GameController.popwin.ShowProgram1("您的设备没有安装FaceBook,请安装FaceBook后再登录。", null);
                    return;
                }
                shareSDK.ShareContent(cn.sharesdk.unity3d.PlatformType.Facebook, content);
                LogUtil.debug("FaceBook--$$$$$$$$$$$$$$$$$55555555555555555555555555");
            }
        }
        else
        {
            GameController.popwin.ShowProgram1("分享失败", null);
        }
    }
    public static string GetPictureName()
    {
        // Day of month plus hour, minute and second; for example, the 5th at 14:03:09 gives
        // "05140309".
        return System.DateTime.Now.ToString("ddHHmmss");
    }

    // 截屏
    public static IEnumerator CaptureScreenshot(string path, bool isRotation,Action<bool, string,string> callback)
    {
        // File name relative to persistentDataPath, passed to the callback alongside the full
        // path.
        string sPicName = path.Replace(Application.persistentDataPath + "/", string.Empty);
        // Waiting for the end of the frame lets ReadPixels read the finished frame buffer.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;

        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        //将图片保存至保存至硬盘（不保存到内存中） 
        byte[] bytes = tex.EncodeToJPG(30);
        tex.Compress(true);//压缩幅度
        Debug.Log(string.Format("截屏了一张图片1111111111111111:", 0));
        File.WriteAllBytes(path, bytes);
        UnityEngine.Object.Destroy(tex);
        ///优化点 加入超时处理（一些机器可能会因为沙盒问题 不保存
        float time = Time.time;
        bool exists = false;
        float useTime = 0;
        yield return new WaitUntil(() =>
        {
            exists = System.IO.File.Exists(path);
            useTime = Time.time - time;
            return exists || useTime > 3;
        });

        string backPath = path;
        // When the file is missing, the callback is never called, so this popup is the only
        // feedback.
        if (!exists)
        {
            backPath = "截屏出错！";
            GameController.popwin.ShowProgram1("截屏出错！", null);
            Debug.Log(backPath);
        }
        else
        {
            //屏幕旋转问题（处理完保存 处理好回调 回调传递本地地址 以及需要上传的oss地址
            if (isRotation)
            {
                // With rotation, the callback is handed to RotationTexture, which calls it after
                // rewriting the file.
                SingletonMono<CoroutineController>.Instance.StartCoroutine(LuaHelper.RotationTexture(path, callback));
            }
            else
            {
                //微信朋友圈需要双端一起旋转 此处只能处理一端 
                callback(exists, backPath, sPicName);
            }

        }
    }

    //旋转图片并且保存
    public static IEnumerator RotationTexture(string url, Action<bool, string, string> callback)
    {
        // Loads the saved file back through WWW, rotates it with RotateTexture2DShare and
        // overwrites the same path with PNG bytes. The callback runs on success and on failure
        // alike; isComplete tells them apart, and the third argument is the path relative to
        // persistentDataPath.
        bool isComplete = false;
        string error = string.Empty;

        string locatPath = url.Replace(Application.persistentDataPath + "/", string.Empty);

        // WWW needs the file scheme to read a local path.
        string filePath = "file:///" + url;//必须字符串“file:///”开头
        WWW www = new WWW(filePath); //传进来的路径为 file:///xxxxxxxx/xxxx/xxx.jpg
        yield return www;

        if (www.isDone && www.error == null)
        {
            Texture2D wwwImage = www.texture;
            Texture2D tempImage = LuaHelper.RotateTexture2DShare(wwwImage);//得到的是一张传进来图片路径编码的贴图
            // The downloaded texture and the rotated copy are both destroyed explicitly once their
            // data has been used.
            UnityEngine.Object.Destroy(wwwImage);

            if (tempImage != null)
            {
                byte[] bytes = tempImage.EncodeToPNG();//文件是PNg格式的
                File.WriteAllBytes(url, bytes);
                UnityEngine.Object.Destroy(tempImage);
                isComplete = true;
            }
            else
            {

                GameController.popwin.ShowProgram1("处理图旋转返回图片为空！", null);
                error = "tempImage==null";
            }
        }
        else
        {
            error = www.error;
        }
        // Disposed on both paths, after the texture has been read.
        www.Dispose();


        if (!isComplete)
        {
            GameController.popwin.ShowProgram1("旋转图片报错原因：" + error, null);
            Debug.Log("旋转图片报错原因：" + error);
        }

        if (callback != null)
        {
            callback(isComplete, url, locatPath);
        }

    }

    /// <summary>
    /// Same mapping as rotateTexture2D: pixel (x, y) lands at (y, width-1-x) in a texture with
    /// swapped width and height.
    /// </summary>
    public static Texture2D RotateTexture2DShare(Texture2D preTexture2D)
    {
        //顺时针旋转 90度角
        int width = preTexture2D.width;
        int height = preTexture2D.height;
        Debug.Log("宽 width: " + width + " 高 height: " + height);
        Texture2D Texture = new Texture2D(height, width);
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                Color color = preTexture2D.GetPixel(x, y);
                Texture.SetPixel(y, width - 1 - x, color);
            }
        }
        Texture.Apply();

        Debug.Log("宽 width: " + Texture.width + " 高 height: " + Texture.height);
        return Texture;
    }

    /// <summary>
    /// 切换UI层级深度
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="order"></param>
    public static void ChangeUIDepth(GameObject obj, int order)
    {
        // An order of 0 leaves the object untouched rather than setting sorting order 0.
        if (order == 0)
        {
            return;
        }

        Canvas nCanvas = obj.GetComponent<Canvas>();
        GraphicRaycaster nRaycaster = obj.GetComponent<GraphicRaycaster>();

        if (nCanvas == null)
        {
            nCanvas = obj.AddComponent<Canvas>();
        }
        if (nRaycaster == null)
        {
            nRaycaster = obj.AddComponent<GraphicRaycaster>();
        }
        // Unlike AddCanvasDepth, overrideSorting is set on every call, including for a Canvas that
        // already existed.
        nCanvas.overrideSorting = true;
        nCanvas.sortingOrder = order;
    }
}
