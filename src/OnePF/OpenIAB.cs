// Stand-in for the OpenIAB (OnePF) in-app billing plugin: the calls the project makes. There is no
// store on this machine, so nothing is ever paid: billing answers as supported, the inventory
// holds no purchase, and every purchaseProduct ends in purchaseFailedEvent. The answers are sent
// at once, through OpenIABEventManager's events, as the plugin sends them when the store replies.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Options
    {
        public OptionsVerifyMode verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
        public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
    }

    public class Purchase
    {
        public string OrderId;
        public string Sku;
        public long PurchaseTime;
        public string DeveloperPayload;
        public string Token;
        public string OriginalJson;
        public string Signature;
    }

    public class Inventory
    {
        private readonly List<Purchase> purchases;

        public Inventory(List<Purchase> purchases)
        {
            this.purchases = purchases;
        }

        public List<Purchase> GetAllPurchases()
        {
            return new List<Purchase>(purchases);
        }
    }

    /// <summary>The plugin's answers, as events the game subscribes to.</summary>
    public class OpenIABEventManager : MonoBehaviour
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
        internal static void InventoryQueried(Inventory inventory) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(inventory); }
        internal static void PurchaseFailed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
        internal static void ConsumeFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }
    }

    public static class OpenIAB
    {
        /// <summary>Game sku -> store name -> the store's sku.</summary>
        private static readonly Dictionary<string, Dictionary<string, string>> skus = new Dictionary<string, Dictionary<string, string>>();

        private static Options options;

        public static void mapSku(string sku, string storeName, string storeSku)
        {
            if (!skus.ContainsKey(sku))
                skus[sku] = new Dictionary<string, string>();
            skus[sku][storeName] = storeSku;
        }

        public static void init(Options opt)
        {
            options = opt;
            OpenIABEventManager.BillingSupported();
        }

        public static void queryInventory()
        {
            // Nothing is owned, as no purchase succeeds here.
            OpenIABEventManager.InventoryQueried(new Inventory(new List<Purchase>()));
        }

        /// <summary>Restoring is for stores that keep non-consumable items; there are none here.</summary>
        public static void restoreTransactions()
        {
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (options == null)
            {
                OpenIABEventManager.PurchaseFailed("billing is not initialized");
                return;
            }
            if (!skus.ContainsKey(sku))
            {
                OpenIABEventManager.PurchaseFailed("unknown sku " + sku);
                return;
            }
            OpenIABEventManager.PurchaseFailed("no store on this device: " + sku + " is not paid");
        }

        public static void consumeProduct(Purchase purchase)
        {
            OpenIABEventManager.ConsumeFailed("item not owned: " + purchase.Sku);
        }
    }
}
