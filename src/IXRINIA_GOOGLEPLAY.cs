/*
 * Connects in-app purchases to Google Play through OpenIAB and reports each purchase to a game
 * server. Start maps six SKUs to store product ids and starts OpenIAB with the configured key.
 * Charge turns an amount into a SKU and starts a purchase. OpenIAB events come back through
 * handlers that are hooked in OnEnable. Both a purchase that succeeds and any purchase found in
 * the inventory go to NotifyCharge, and a purchase is consumed only after the server answers "ok",
 * so unconsumed purchases are sent again on the next inventory query.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using OnePF;

public class IXRINIA_GOOGLEPLAY : SdkBase 
{
    /// <summary>
    /// Internal SKU names; Start maps each of them to a Google store product id.
    /// </summary>
    const string SKU1 = "sku1";
    const string SKU2 = "sku2";
    const string SKU3 = "sku3";
    const string SKU4 = "sku4";
    const string SKU5 = "sku5";
    const string SKU6 = "sku6";
    public IXRINIA_GOOGLEPLAY()
    {
            
    }

    public override string Platform()
    {
        return "ixrinia_googleplay";
    }

    void Awake()
    {
        // Marks the SDK as initialised as soon as the component wakes, before OpenIAB has finished
        // its own setup in Start.
        bInit = true;
    }

    void Start()
    {
        // The SKU mappings are registered before init, so that init and later purchases can
        // resolve the internal names.
        OnePF.OpenIAB.mapSku(SKU1, OnePF.OpenIAB_Android.STORE_GOOGLE, "150");
        OnePF.OpenIAB.mapSku(SKU2, OnePF.OpenIAB_Android.STORE_GOOGLE, "300");
        OnePF.OpenIAB.mapSku(SKU3, OnePF.OpenIAB_Android.STORE_GOOGLE, "900");
        OnePF.OpenIAB.mapSku(SKU4, OnePF.OpenIAB_Android.STORE_GOOGLE, "1500");
        OnePF.OpenIAB.mapSku(SKU5, OnePF.OpenIAB_Android.STORE_GOOGLE, "1800");
        OnePF.OpenIAB.mapSku(SKU6, OnePF.OpenIAB_Android.STORE_GOOGLE, "2100");
        string key = config["key"];
        // VERIFY_SKIP turns off signature checks on the device; the signature and the raw JSON are
        // sent to receipt_url in NotifyCharge instead.
        OnePF.Options opt = new OnePF.Options
        {
            verifyMode = OnePF.OptionsVerifyMode.VERIFY_SKIP,
            storeKeys = new Dictionary<string, string> { { OnePF.OpenIAB_Android.STORE_GOOGLE, key } }
        };
        Debug.LogWarning("**** 开始初始化");
        OnePF.OpenIAB.init(opt);
    }

    public override bool Charge(int amount)
    {
        // Any amount that matches none of the five values falls to SKU6, so 2100 and also an
        // unlisted amount such as 42 both buy "sku6". For example, 900 gives SKU3, which maps to
        // store id "900".
        string sku = string.Empty;
        if (amount == 150)
        {
            sku = SKU1;
        }
        else if (amount == 300)
        {
            sku = SKU2;
        }
        else if (amount == 900)
        {
            sku = SKU3;
        }
        else if (amount == 1500)
        {
            sku = SKU4;
        }
        else if (amount == 1800)
        {
            sku = SKU5;
        }
        else
        {
            sku = SKU6;
        }
        Debug.LogWarning("openIAB sku is " + sku);
        // Payload is serverID_uid_guid, with the 32 hex digits of a new GUID after the hyphens are
        // removed, for example "3_<uid>_<32 hex>". It is sent back to the server later as "extra".
        OnePF.OpenIAB.purchaseProduct(sku, string.Format("{0}_{1}_{2}", Logic.ME.serverID, VellaNo.uid, Guid.NewGuid().ToString().Replace("-", string.Empty)));
        return true;
    }
    /// <summary>
    /// Subscribes to static OpenIAB events; OnDisable removes exactly the same handlers so a
    /// disabled object no longer receives callbacks.
    /// </summary>
    void OnEnable()
    {
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void OnDisable()
    {
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }
    /** 支持IAB支付 */
    void billingSupportedEvent()
    {
        Debug.LogWarning("支持IAB，开始请求产品信息。");
        // The inventory query is what drives the resending of purchases that were left unconsumed.
        OnePF.OpenIAB.queryInventory();
        OnePF.OpenIAB.restoreTransactions();
    }
    /** 未支持IAB支付 */
    void billingNotSupportedEvent(string error)
    {
        Debug.LogWarning("billingNotSupportedEvent: " + error);
    }
    /** 得到产品信息 */
    void queryInventorySucceededEvent(OnePF.Inventory inventory)
    {
        Debug.LogWarning("queryInventorySucceededEvent: " + inventory);
        // Each purchase still owned is reported again; NotifyCharge consumes it only when the
        // server accepts it.
        foreach (OnePF.Purchase purchase in inventory.GetAllPurchases())
        {
            Debug.LogWarning("继续完成交易：" + purchase);
            StartCoroutine(NotifyCharge(purchase));
        }
    }
    /** 产品信息失败 */
    void queryInventoryFailedEvent(string error)
    {
        Debug.LogWarning("queryInventoryFailedEvent: " + error);
    }
    /** 付款成功 */
    void purchaseSucceededEvent(OnePF.Purchase purchase)
    {
        Debug.LogWarning("付款成功: " + purchase);
        // The purchase is not consumed here; that waits for the server reply in NotifyCharge.
        StartCoroutine(NotifyCharge(purchase));
    }
    /** 付款失败 */
    void purchaseFailedEvent(string error)
    {
        Debug.LogWarning("purchaseFailedEvent: " + error);
    }
    void consumePurchaseSucceededEvent(OnePF.Purchase purchase)
    {
        Debug.LogWarning("consumePurchaseSucceededEvent: " + purchase);
    }
    void consumePurchaseFailedEvent(string error)
    {
        Debug.LogWarning("consumePurchaseFailedEvent: " + error);
    }

    /** 通知充值 */
    IEnumerator NotifyCharge(OnePF.Purchase purchase)
    {
        // Posts the fields of the purchase as a form and waits for the reply.
        string url = config["receipt_url"];
        WWWForm form = new WWWForm();
        form.AddField("sign", purchase.Signature);
        form.AddField("json", purchase.OriginalJson);
        form.AddField("order_id", purchase.OrderId);
        form.AddField("extra", purchase.DeveloperPayload);
        form.AddField("id", purchase.Sku);
        form.AddField("token", purchase.Token);
        form.AddField("time", purchase.PurchaseTime.ToString());
        WWW www = new WWW(url, form);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogWarning("通知充值出错了：" + www.error);
            // On a network error the purchase stays unconsumed, so a later inventory query reports
            // it again.
            yield break;
        }
        // Reply format is "ok" or "ok:value". For example, "ok:4.99" splits into ["ok","4.99"],
        // and the purchase is then consumed and tracked with 4.99 in USD.
        string[] result = www.text.Trim().Split(':');
        if (result.Length > 0 && result[0] == "ok")
        {
            Debug.LogWarning("充值成功");
            OnePF.OpenIAB.consumeProduct(purchase);
            if (result.Length > 1)
            {
                // Tracking happens only when the reply carries a second field; a plain "ok"
                // consumes the purchase without tracking.
                ADSupport.TrackEvent("purchase", result[1], "USD");
            }
        }
        Debug.LogWarning("通知充值结果：" + www.text);
    }
}
