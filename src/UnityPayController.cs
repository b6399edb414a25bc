/*
 * Starts WeChat payment through an Android Java object created in Awake. The wx handlers log and
 * call GameHelper Lua functions (success, error, cancel). The pay handlers only log.
 */
using UnityEngine;


/// <summary>
/// Android调用
/// </summary>
public class UnityPayController : SingletonMono<UnityPayController>
{

    /// <summary>
    /// Static and assigned only in Awake, so StartWXPay called before Awake throws a
    /// NullReferenceException.
    /// </summary>
    static AndroidJavaObject androidObject;

    protected override void Awake()
    {
        base.Awake();
        androidObject = new AndroidJavaObject("com.tiandaomoniqi.mm.MyActivity");
    }

    public void StartWXPay(string prepayid, string package, string noncestr, string timestamp, string sign)
    {

        Debug.LogError("拉起微信支付" + prepayid);
        // The five strings are passed in this order to the Java method WeixinPay.
        androidObject.Call("WeixinPay", new object[] { prepayid, package, noncestr, timestamp, sign });

    }

    public void wxPayOk(string str) {
        Debug.LogError("支付成功" + str);
        LuaManager.Instance.CallFunction("GameHelper.WXPaySuccess");
    }
    public void wxPayError(string str) {
        Debug.LogError("支付失败" + str);
        LuaManager.Instance.CallFunction("GameHelper.WXPayError");
    }
    public void wxPayCancel(string str) {
        Debug.LogError("支付取消" + str);
        LuaManager.Instance.CallFunction("GameHelper.WXPayCancel");
    }
    public void payFail(string str)
    {
        Debug.LogError("支付失败" + str);
    }
    public void payCancel(string str)
    {
        Debug.LogError("支付取消支付取消支付取消支付取消payCancel");
    }
    public void paySuccess(string orderid)
    {
        Debug.LogError("支付成功支付成功支付成功付成功支付成功支付成功paySuccess");

    }
    public void payDebug(string orderid)
    {
        Debug.LogError("打印：" + orderid);
    }

  


}
