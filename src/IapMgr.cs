/*
 * Sets up Unity IAP with nine consumable products, each bound to a Google Play id of the same
 * string, and passes purchase receipts to Lua. Start registers the products and calls
 * UnityPurchasing.Initialize with this object as listener. OnInitialized then stores the
 * controller and extensions that IsInitialized checks before BuyProductID starts a purchase.
 * BuyGoods turns a numeric goods id into a product id. ProcessPurchase and OnPurchaseFailed both
 * decode the receipt and send its json and signature to UICostMoneyModule.GooglePayResultHttp.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
public class IapMgr : SingletonMono<IapMgr>, IStoreListener
{
    /// <summary>
    /// Stays null until OnInitialized runs, so purchases are refused until then.
    /// </summary>
    private IStoreController controller;
    private IExtensionProvider extensions;

    /// <summary>
    /// BuyGoods selects entries by index (ids 1 to 8 map to indices 0 to 7, and 99 maps to index
    /// 8), so reordering changes what each numeric id buys.
    /// </summary>
    string[] allGoodsID = new string[] { 
                                          "tiandao.gongde.600",
                                          "tiandao.gongde.1200",
                                          "tiandao.gongde.3000"    ,
                                          "tiandao.gongde.6800",
                                          "tiandao.gongde.9800",
                                          "tiandao.gongde.12800",
                                          "tiandao.gongde.32800",
                                          "tiandao.gongde.64800",
                                          "tiandao.yueka.300"};

    // Start is called before the first frame update
    void Start()
    {
        //初始化内购
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        for (int i = 0; i < allGoodsID.Length; i++)
        {
            // The product id doubles as its Google Play store-specific id.
            builder.AddProduct(allGoodsID[i], ProductType.Consumable, new IDs
                            {
                                { allGoodsID[i], GooglePlay.Name}
                            });
        }        
        // Initialization is asynchronous, and the outcome arrives through OnInitialized or
        // OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);
    }

    //初始化成功的回调
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
        Debug.Log("GooglePlayPay初始化成功的回调");
    
}
    //初始化失败的回调
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogError("GooglePlayPay初始化失败的回调");
    }

    public void OnPurchaseFailed(Product e,PurchaseFailureReason p) {

        Debug.LogError("购买失败的回调");

        // The receipt is JSON whose Payload field is itself a JSON string, so it is decoded twice.
        // Dictionary lookups on absent keys throw KeyNotFoundException.
        var dict = (Dictionary<string, object>)MiniJson.JsonDecode(e.receipt);
        string str = (string)dict["Store"];
        string str_Payload = (string)dict["Payload"];

        var dict2 = (Dictionary<string, object>)MiniJson.JsonDecode(str_Payload);
        string json = (string)dict2["json"];
        string signature = (string)dict2["signature"];

        // Sends the same pair to the same Lua function as ProcessPurchase does.
        LuaManager.Instance.CallFunction("UICostMoneyModule.GooglePayResultHttp", new object[] {
                    json,signature,
                });
    }

    /// <summary>
    /// 购买成功{call from iap},已购买的商品
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public PurchaseProcessingResult ProcessPurchase(
        PurchaseEventArgs e){
        Debug.Log("收据 ： " + e.purchasedProduct.receipt);
        Debug.LogError("购买成功的回调");

        #region GooglePayResult
        // Same two-level decode as OnPurchaseFailed: the outer receipt JSON holds Payload, which
        // holds json and signature.
        var dict = (Dictionary<string, object>)MiniJson.JsonDecode(e.purchasedProduct.receipt);
        string str_Payload = (string)dict["Payload"];

        var dict2 = (Dictionary<string, object>)MiniJson.JsonDecode(str_Payload);
        string json = (string)dict2["json"];
        string signature = (string)dict2["signature"];
        

        LuaManager.Instance.CallFunction("UICostMoneyModule.GooglePayResultHttp", new object[] {
                    json,signature,
                });

        #endregion
        // Complete tells Unity IAP the purchase is finished, so it is not delivered again on the
        // next launch. It is returned straight after the Lua call, without waiting for any server
        // result.
        return PurchaseProcessingResult.Complete;
    }

    public bool IsInitialized()
    {
        // Both fields are assigned together in OnInitialized.
        return controller != null && extensions != null;
    }

    /// <summary>
    /// Only 1 to 8 and 99 are accepted. For example, GoogID 3 selects allGoodsID[2], while 0 or 9
    /// leaves goodsID empty, logs an error and returns.
    /// </summary>
    public void BuyGoods(int GoogID,string Orders) {

        string goodsID = string.Empty;
        if (GoogID == 1)
        {
            goodsID = allGoodsID[0];
        }
        else if (GoogID == 2)
        {
            goodsID = allGoodsID[1];
        }
        else if (GoogID == 3)
        {
            goodsID = allGoodsID[2];
        }
        else if (GoogID == 4)
        {
            goodsID = allGoodsID[3];
        }
        else if (GoogID == 5)
        {
            goodsID = allGoodsID[4];
        }
        else if (GoogID == 6)
        {
            goodsID = allGoodsID[5];
        }
        else if (GoogID == 7)
        {
            goodsID = allGoodsID[6];
        }
        else if (GoogID == 8)
        {
            goodsID = allGoodsID[7];
        }
        //月卡
        else if (GoogID == 99)
        {
            goodsID = allGoodsID[8];
        }

        if (goodsID == string.Empty)
        {
            UnityEngine.Debug.LogError("商品ID有问题");
            return;
        }
        // Orders becomes the purchase payload. When it is null, BuyProductID uses the overload
        // without a payload.
        BuyProductID(goodsID, Orders);

    }

    public void BuyProductID(string productId, string payLoad = null)
    {
        if (IsInitialized())
        {
            Product product = controller.products.WithID(productId);
            // WithID yields null for ids the store does not know, and availableToPurchase is false
            // when the store did not offer the product.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                if (payLoad == null)
                {
                    // Buy the product, deferring handling the result until later.
                    controller.InitiatePurchase(productId);
                }
                else
                {
                    Debug.Log("001订单号" + payLoad);
                    controller.InitiatePurchase(productId, payLoad);
                }
            }
            else
            {
                Debug.LogError("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.LogError("BuyProductID FAIL. Not initialized.");
        }
    }
}
