/*
 * A pop-up with two layouts, each a child named after a UIPopWindowType value. Program1 has one
 * confirm button; Program2 has confirm and cancel. SetContent1 or SetContent2 activates one
 * layout, sets its text and stores its callbacks in Action1, or in Action2 and Action3. The click
 * handlers registered in Awake run the stored callback, hide the window and then clear that
 * callback. SetUI decodes the array that PopWinController passes to OpenUI.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIPopWindow : BaseUI
{


	private GameObject Program1;
	private Button ConfirmBtn1;//确定按钮
	private Text Content1;//弹出内容


	private GameObject Program2;
	private Button ConfirmBtn2;//确定按钮
	private Button CanCelBtn2;//取消按钮
	private Text Content2;//弹出内容

	public Action Action2; //回调方法
	public Action Action3; //回调方法


    public Action Action1; //回调方法



    
    /// <summary>
    /// 初始化UI
    /// </summary>
    void Awake()
    {
        Program1 = DisplayUtil.GetChild(this.gameObject, UIPopWindowType.Program1.ToString());
        ConfirmBtn1 = DisplayUtil.GetChildComponent<Button>(Program1.gameObject, "ConfirmBtn1");
        // Content1 is searched for from the whole window, while Program2's controls are searched
        // for under Program2.
        Content1=DisplayUtil.GetChildComponent<Text>(this.gameObject, "Content1");

        Program2 = DisplayUtil.GetChild(this.gameObject, UIPopWindowType.Program2.ToString());
        ConfirmBtn2 = DisplayUtil.GetChildComponent<Button>(Program2.gameObject, "ConfirmBtn2");
        CanCelBtn2 = DisplayUtil.GetChildComponent<Button>(Program2.gameObject, "CanCelBtn2");
        Content2 = DisplayUtil.GetChildComponent<Text>(Program2.gameObject, "Content2");
          // Handlers are registered once here, not each time content is set.
          addEventListener();

    }

    void OnEnable()
    {
        Singleton<UIManager>.Instance.LayerChange(gameObject, EnumLayer.PopWindow);
    }


    /// <summary>
    /// 设置UI
    /// </summary>
    /// <param name="uiParams"></param>
    protected override void SetUI(params object[] uiParams)
    {
        base.SetUI(uiParams);
        // uiParams[0] is the type name. Program1 reads text and one callback at indices 1 and 2;
        // Program2 reads text, confirm and cancel at 1 to 3. A missing element throws
        // IndexOutOfRangeException, and a null element casts to a null Action without error.
        var type = uiParams[0].ToString();
        if (type == UIPopWindowType.Program1.ToString())
        {
           var content= uiParams[1].ToString();
           var callBack= (Action)uiParams[2];
           SetContent1(content,callBack);
        }
        else if (type == UIPopWindowType.Program2.ToString())
        {
            var content = uiParams[1].ToString();
            var QueDingcallBack = (Action)uiParams[2];
            var QuXiaocallBack = (Action)uiParams[3];
            SetContent2(content, QueDingcallBack, QuXiaocallBack);
        }
    }

    /// <summary>
    /// 方法注册
    /// </summary>
    private void addEventListener()
    {

		EventTriggerListener.Get(ConfirmBtn1.gameObject).SetEventHandle(EnumTouchEventType.OnClick, OnConfirmBtn1);
		EventTriggerListener.Get(ConfirmBtn2.gameObject).SetEventHandle(EnumTouchEventType.OnClick, OnConfirmBtn2);
		EventTriggerListener.Get(CanCelBtn2.gameObject).SetEventHandle(EnumTouchEventType.OnClick, OnCanCelBtn2);
    }


    /// <summary>
    /// 点击取消按钮2
    /// </summary>
    /// <param name="_listener"></param>
    /// <param name="_args"></param>
    /// <param name="_params"></param>
    void OnCanCelBtn2(GameObject _listener, object _args, object[] _params)
	{
		if (Action3 != null)
		{
			// The cancel callback runs before hide, and only Action3 is cleared afterwards.
			Action3();
		}
        hide();
		Action3 = null;
	}

    /// <summary>
    /// 点击确定按钮2
    /// </summary>
    /// <param name="_listener"></param>
    /// <param name="_args"></param>
    /// <param name="_params"></param>
	void OnConfirmBtn2(GameObject _listener, object _args, object[] _params)
	{
		if (Action2 != null)
		{
			// The confirm callback runs before hide, and only Action2 is cleared afterwards.
			Action2();
		}
        hide();
		Action2 = null;
	}



	/// <summary>
	/// 设置内容
	/// </summary>
	/// <param name="content">Content.</param>
	public void SetContent2(string content, Action QueDingCallBack = null, Action QuXiaoCallBack = null)
	{
        
       
		// Only one layout is active at a time, so switching modes turns the other one off.
		Program1.SetActive(false);
		Program2.SetActive(true);
		Content2.text = content;
		// These replace any earlier callbacks, whether or not they ran.
		Action2 = QueDingCallBack;
		Action3 = QuXiaoCallBack;
	}

    /// <summary>
    /// 点击确定按钮1
    /// </summary>
    /// <param name="_listener"></param>
    /// <param name="_args"></param>
    /// <param name="_params"></param>
	void OnConfirmBtn1(GameObject _listener, object _args, object[] _params)
    {

        if (Action1 != null)
        {
            Debug.Log("执行--------------");
            Action1();
            Debug.Log("执行--------------");
        }
        hide();
		// Cleared after hide, so another click without new content runs nothing.
		Action1 = null;
    }


    /// <summary>
    /// 设置内容
    /// </summary>
    /// <param name="content"></param>
	public void SetContent1(string content,Action CallBack=null)
	{
		Program1.SetActive(true);
		Program2.SetActive(false);
		Content1.text = content;
		// This replaces any earlier single-button callback.
		Action1 = CallBack;
    }



   

}

/// <summary>
/// 弹出类型
/// </summary>
public enum UIPopWindowType
{
    Program1,//1个按钮
	Program2//两个按钮
}
