/*
 * Base class for UI panels that tracks a lifecycle state and raises StateChange on every
 * assignment. It routes Unity's Awake, Start and Update to virtual hooks. Opening goes through
 * SetUIWhenOpenning: it sets Loading, then uses Loom's main-thread queue to start a coroutine that
 * applies SetUI after a yield and marks the panel Ready. Update runs OnUpdate only while Ready.
 * Release passes through Closing to None before it destroys the GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI管理器模块
/// </summary>
public abstract class BaseUI : MonoBehaviour
{

    #region 状态变化事件

    /// <summary>
    /// 状态变化事件
    /// </summary>
    public event StateChangedObject StateChange;

    private EnumObjectState _state;

    /// <summary>
    /// UI对象状态
    /// </summary>
    public EnumObjectState State
    {
        get
        {
            return _state;
        }
        set
        {
            // The old value is kept so handlers get both states. The event fires even when the new
            // value equals the old one.
            EnumObjectState oldState = _state;
            _state = value;
            if (StateChange != null)
            {
                StateChange(this, _state, oldState);
            }
        }
    }


    #endregion


    #region Unity相关

    /// <summary>
    /// 启动相关对象
    /// </summary>
    void Start()
    {
        OnStart();
    }

    /// <summary>
    /// 初始化相关对象
    /// </summary>
    void Awake()
    {
        // Initial is set before OnAwake, so subclass setup already sees a defined state.
        State = EnumObjectState.Initial;
        OnAwake();
    }
    /// <summary>
    /// 更新对象
    /// </summary>
    void Update()
    {
        // Panels that are Loading, Disable or in any other state skip per-frame updates.
        if (State == EnumObjectState.Ready)
        {
            OnUpdate(Time.deltaTime);
        }
    }

    public void Release()
    {
        // Listeners see Closing while the music, sound and release hooks run, and None afterwards.
        State = EnumObjectState.Closing;
        OnCloseUIMusic();
        OnCloseUISound();
        OnRelease();
        State = EnumObjectState.None;

        if (gameObject != null)
        {
            Resources.UnloadUnusedAssets();
            GameObject.Destroy(gameObject);
        }
    }

    #endregion

    #region 继承重写方法

    /// <summary>
    /// 启动相关对象
    /// </summary>
    protected virtual void OnStart()
    {

    }
    /// <summary>
    /// 初始化相关对象
    /// </summary>
    protected virtual void OnAwake()
    {

    }

    /// <summary>
    /// 更新对象
    /// </summary>
    /// <param name="deltaTime"></param>
    protected virtual void OnUpdate(float deltaTime)
    {

    }

    /// <summary>
    /// 释放相关对象
    /// </summary>
    protected virtual void OnRelease()
    {

    }


    /// <summary>
    /// 激活时调用
    /// </summary>
    protected virtual void BaseOnEnable()
    {
        
    }

    /// <summary>
    /// 隐藏时调用
    /// </summary>
    protected virtual void BaseOnDisable()
    {
       
    }


    void OnEnable()
    {
        
    }

    #endregion

    #region 淘汰重写方法

    /// <summary>
    /// 设置UI
    /// </summary>
    /// <param name="uiParams"></param>
    protected virtual void SetUI(params object[] uiParams)
    {
    }

    /// <summary>
    /// 设置UI和UIData并打开UI
    /// </summary>
    /// <param name="uiParams"></param>
    public void SetUIWhenOpenning(params object[] uiParams)
    {
        State = EnumObjectState.Loading;

        // The coroutine start and the sound hook run from Loom's main-thread queue rather than at
        // the call site.
        Loom.QueueOnMainThread(() =>
        {
            SingletonMono<CoroutineController>.Instance.StartCoroutine(LoadDataAsync(uiParams));
            OnPlayUISound();
        });

    }

    private IEnumerator LoadDataAsync(params object[] uiParams)
    {
        yield return new WaitForSeconds(0f);
        // If hide or Release changed the state during the wait, SetUI is skipped and the panel
        // never becomes Ready.
        if (State == EnumObjectState.Loading)//确保没被取消加载
        {
            SetUI(uiParams);
            State = EnumObjectState.Ready;
        }
    }

    #endregion



    #region  共有方法

    /// <summary>
    /// 隐藏页面
    /// </summary>
    public void hide()
    {
        // Disable is set before deactivation, so Update stops calling OnUpdate.
        State = EnumObjectState.Disable;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public void show()
    {
        if (gameObject != null)
        {
            gameObject.SetActive(true);
            State = EnumObjectState.Ready;

             // The parent is taken to be the layer object. CoroutineController returns the sibling
             // index for the top of that layer.
             LayerGUI = gameObject.transform.parent.gameObject;

            //获取当前层级的最上层的UI
            int index = SingletonMono<CoroutineController>.Instance.SetLayerBestTop(LayerGUI);


            // In UGUI, later siblings draw on top, so this index sets the panel's drawing order
            // within its layer.
            this.transform.SetSiblingIndex(index);

        }

    }

#region 自己写方法 2016.08.22
    //图层对象
    private GameObject LayerGUI;

    ///界面关闭，直接删除界面
    public void RemoveUI()
    {
        // UIManager closes the panel by this GameObject's name.
        Singleton<UIManager>.Instance.CloseUI(this.name);
    }

#endregion


    #endregion

    #region  音效播放

    /// <summary>
    /// 打开背景
    /// </summary>
    protected virtual void OnPlayUIMusic()
    {
    }

    /// <summary>
    /// 关闭背景
    /// </summary>
    protected virtual void OnCloseUIMusic()
    {
    }

    /// <summary>
    /// 打开音效
    /// </summary>
    protected virtual void OnPlayUISound()
    {

    }
    /// <summary>
    /// 关闭音效
    /// </summary>
    protected virtual void OnCloseUISound()
    {

    }
    #endregion



}
