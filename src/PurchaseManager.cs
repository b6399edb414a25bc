/*
 * Handles Apple in-app purchases through Unity IAP and exposes them to Lua via XLua. Awake
 * publishes the instance and, unless an earlier initialization succeeded, registers the products
 * list and starts UnityPurchasing. OnInitialized stores the store controller and the Apple
 * extensions. BuyGoods maps a goods number to a product id and keeps the order string. It then
 * starts a coroutine that waits for the controller and extensions before starting the purchase.
 * Success and failure both send the product's transaction receipt to the same Lua function, and
 * RestorePurchases uses the same wait-then-act coroutine to restore transactions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using System;
using XLua;

/// <summary>
/// One store product: its id and a productType integer that InitPurchase casts to Unity's
/// ProductType enum, where 0 is Consumable, 1 NonConsumable and 2 Subscription.
/// </summary>
[XLua.LuaCallCSharp]
[Serializable]
public class Products
{
    public string id; //商品ID
    public int productType; //类型  0消耗型 1非消耗型 2订阅型
    public Products(string m_id, int m_productType)
    {
        id = m_id;
        productType = m_productType;
    }
}

/// <summary>
/// Instance is null until Awake runs, and the most recent Awake replaces it.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener
{

    ///计费单位：元
    //私有静态字段保存对象实例
    private static PurchaseManager _Instance;
    /// <summary>
    /// 外部访问
    /// </summary>
    public static PurchaseManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    //产品配置构造器
    private ConfigurationBuilder builder;
    //商店控制器
    private IStoreController m_Controller;
    //苹果平台商店扩展
    private IAppleExtensions m_AppleExtensions;
    //商品id
    private int productIndex;
    //初始化完成标志
    private static bool isInited;
    //初始化失败标志
    private bool isInitFailed;
    //订单串
    private string orderStr;

    //===============================商品ID对应表，消耗品类型==============================================
    [XLua.LuaCallCSharp]
    public List<Products> products = new List<Products>() {
        new Products("tiandao.gongde.600",0),
        new Products("tiandao.gongde.1200",0),
        new Products("tiandao.gongde.3000",0),
        new Products("tiandao.gongde.6800",0),
        new Products("tiandao.gongde.9800",0),
        new Products("tiandao.gongde.12800",0),
        new Products("tiandao.gongde.32800",0),
        new Products("tiandao.gongde.64800",0),
        new Products("tiandao.yueka.300",0)             //月卡购买
    };

    void Awake()
    {
        _Instance = this;
        // isInited is static and shared by all instances, while m_Controller and m_AppleExtensions
        // belong to each instance.
        if (!isInited)
        {
            //1 创建配置构造器
            InitPurchase();
        }
    }

    //创建配置构造器
    [XLua.LuaCallCSharp]
    private void InitPurchase()
    {
        Debug.Log("苹果内购初始化");
        // Every entry of products is registered with the builder before Initialize starts the
        // asynchronous setup. The result arrives in OnInitialized or OnInitializeFailed.
        var module = StandardPurchasingModule.Instance();
        builder = ConfigurationBuilder.Instance(module);
        for (int i = 0; i < products.Count; i++)
        {
            //创建产品 消耗or非消耗
            builder.AddProduct(products[i].id, (ProductType)products[i].productType);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    //3、实现IStoreListener接口：初始化成功时调用
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("苹果内购初始化成功");
        // The coroutines below wait for this controller and for the Apple extensions before
        // acting.
        m_Controller = controller;
        //苹果平台扩展
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
        //注册延期购买回调（指需要得到父母的赞同的购买）
        m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
        //做完标记，确保只成功一次
        isInited = true;
    }

    //苹果特有，需要父母赞同
    private void OnDeferred(Product item)
    {
        // A deferred purchase is only logged here and is not reported further.
        Debug.Log("网络连接不稳");
    }


    //3、实现IStoreListener接口：初始化失败
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // InitAndRestore and InitAndPurchase read this flag before they start waiting.
        isInitFailed = true;
        Debug.Log("初始化失败");
        Debug.Log("IAPInitializeFailed!!!Reason：" + error);
    }


    /*================================购买==========================================================*/

    //恢复购买
    [XLua.LuaCallCSharp]
    public void RestorePurchases()
    {
        // Restoring runs only on iOS or macOS players; on other platforms the call does nothing.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            if (!isInited)
            {
                InitPurchase();
            }
            // The coroutine is started by name so that StopCoroutine with the same string can end
            // it, since Unity can stop a name-started coroutine only by name.
            base.StartCoroutine("InitAndRestore");//协程必须使用这个方法开启
        }
    }
    //恢复已购买的交易
    IEnumerator InitAndRestore()
    {
        //没有初始化完成或者失败
        if (isInitFailed || !isInited)
        {
            //停止协程
            base.StopCoroutine("InitAndRestore");//协程必须使用这个方法关闭
        }

        //等待控制器和AppleExtensions都可用
        yield return new WaitUntil(() => m_Controller != null && m_AppleExtensions != null);


        //回调事件，恢复已经购买的商品
        m_AppleExtensions.RestoreTransactions((result) =>
        {
            // result reports whether the restore request succeeded. Restored purchases themselves
            // come back through ProcessPurchase.
            Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            //无论成功，还是失败，都要停止协程
            base.StopCoroutine("InitAndRestore");
        });
    }
    //发起内购
    [XLua.LuaCallCSharp]
    public void BuyGoods(int GoogID, string Orders)
    {
        // Maps a 1-based goods number to a product id: 1 to 8 select products[0] to products[7],
        // and 99 selects products[8]. GoogID 3 gives tiandao.gongde.3000. Any other number leaves
        // the id empty, logs an error and returns.
        string GoogIDss = string.Empty;
        if (GoogID == 1)
        {
            GoogIDss = products[0].id;
        }
        else if (GoogID == 2)
        {
            GoogIDss = products[1].id;
        }
        else if (GoogID == 3)
        {
            GoogIDss = products[2].id;
        }
        else if (GoogID == 4)
        {
            GoogIDss = products[3].id;
        }
        else if (GoogID == 5)
        {
            GoogIDss = products[4].id;
        }
        else if (GoogID == 6)
        {
            GoogIDss = products[5].id;
        }
        else if (GoogID == 7)
        {
            GoogIDss = products[6].id;
        }
        else if (GoogID == 8)
        {
            GoogIDss = products[7].id;
        }
        else if (GoogID == 99)
        {
            GoogIDss = products[8].id;
        }
        if (GoogIDss == string.Empty)
        {
            Debug.LogError("商品ID有问题");
            return;
        }
        // The order string is kept in a field and later sent as the payload of InitiatePurchase. A
        // new BuyGoods call before then replaces it.
        orderStr = Orders;
        OnPurchaseClicked(GoogIDss);
    }

    /// <summary>
    /// 发起内购
    /// </summary>
    [XLua.LuaCallCSharp]
    public void OnPurchaseClicked(string productsID)
    {
        //苹果平台走内购流程
        if (Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.OSXPlayer
            || Application.platform == RuntimePlatform.OSXEditor)
        {
            // Purchases go ahead only on an iOS player, a macOS player or the macOS editor; other
            // platforms return with no callback.
            if (!isInited)
            {
                InitPurchase();
            }
            //请求内购
            base.StartCoroutine("InitAndPurchase", productsID);

        }
    }

    //查询并购买商品
    private IEnumerator InitAndPurchase(string productsID)
    {
        //没有初始化完成或者失败
        if (isInitFailed || !isInited)
        {
            //停止协程
            base.StopCoroutine("InitAndPurchase");
        }

        //等待控制器和AppleExtensions都可用
        yield return new WaitUntil(() => m_Controller != null && m_AppleExtensions != null);


        //发起购买
        m_Controller.InitiatePurchase(productsID, orderStr);

        // The purchase outcome arrives asynchronously in ProcessPurchase or OnPurchaseFailed, not
        // in this coroutine.
        base.StopCoroutine("InitAndPurchase");//协程必须使用这个方法关闭
    }



    /*========================执行回调=============================*/
    //成功执行 =  调用入库的api
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        //note：能执行到这个方法（主动），不代表内购成功
        //苹果平台二次验证票据
        string ApplePayTrans = m_AppleExtensions.GetTransactionReceiptForProduct(e.purchasedProduct);
        // The receipt from the Apple extensions goes to UICostMoneyModule.ApplePayResultHttp in
        // Lua. Returning Complete tells Unity IAP the transaction is finished, so it is not
        // delivered again.
        LuaManager.Instance.CallFunction("UICostMoneyModule.ApplePayResultHttp", ApplePayTrans);
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// 4.3（当购买失败后调用）
    /// </summary>
    /// <param name="i">购买失败的商品信息</param>
    /// <param name="p">购买失败的原因</param>
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        Debug.Log("购买失败的逻辑");
        //苹果平台
        string productReceipt = m_AppleExtensions.GetTransactionReceiptForProduct(i);
        // A failure sends the failed product's receipt to the same Lua function as a success. The
        // failure reason p is not passed on.
        LuaManager.Instance.CallFunction("UICostMoneyModule.ApplePayResultHttp", productReceipt);
    }
}
