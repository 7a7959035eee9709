// Stand-in for CafeBazaar's in-app billing plug-in (namespace BazaarPlugin), with only the calls CafeBazarIAP makes.
// Answers come as IABEventManager's events on the next frame, from the object init creates (kept across scenes).
// Billing is supported; every purchase answers unpaid (purchaseFailedEvent); sku details are not served
// (querySkuDetailsFailedEvent); the inventory holds only purchases paid and not yet consumed, so it is empty
// unless a test paid. BazaarIAB.PayNextPurchase is for tests only (nothing in the game calls it): it makes the
// next purchase paid. The store's record lives with the IABEventManager object: EngineHost.Reset ends it, and a
// new one (init) starts with no purchases, no listeners and no payment pending.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BazaarPlugin
{
    public class BazaarPurchase
    {
        public enum BazaarPurchaseState
        {
            Purchased,
            Canceled,
            Refunded
        }

        public string ProductId;
        public BazaarPurchaseState PurchaseState;
    }

    public class BazaarSkuInfo
    {
        public string ProductId;
        public string Type;
        public string Price;
        public string Title;
        public string Description;
    }

    public static class BazaarIAB
    {
        static BazaarSkuInfo mPaidProduct;

        /// <summary>
        /// For tests only. The next purchaseProduct is paid: the store records the purchase and from then on knows the
        /// product with this sku type ("inapp" or "subs") and this price, written as the store writes it (Persian digits, rials).
        /// </summary>
        public static void PayNextPurchase(string type, string price)
        {
            mPaidProduct = new BazaarSkuInfo { Type = type, Price = price, Title = "", Description = "" };
        }

        public static void init(string publicKey)
        {
            mPaidProduct = null;
            IABEventManager.Begin();
        }

        public static void purchaseProduct(string productId)
        {
            var paidProduct = mPaidProduct;
            mPaidProduct = null;
            IABEventManager.Purchase(productId, paidProduct);
        }

        public static void consumeProduct(string productId)
        {
            IABEventManager.Consume(productId);
        }

        public static void queryInventory(string[] skus)
        {
            IABEventManager.QueryInventory(skus);
        }

        public static void querySkuDetails(string[] skus)
        {
            IABEventManager.QuerySkuDetails();
        }
    }

    public class IABEventManager : MonoBehaviour
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<BazaarPurchase> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;
        public static event Action<BazaarPurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;
        public static event Action<List<BazaarSkuInfo>> querySkuDetailsSucceededEvent;
        public static event Action<string> querySkuDetailsFailedEvent;
        public static event Action<List<BazaarPurchase>, List<BazaarSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;

        static IABEventManager mInstance;

        Queue<Action> mAnswers = new Queue<Action>();
        List<BazaarPurchase> mPurchases = new List<BazaarPurchase>();
        List<BazaarSkuInfo> mProducts = new List<BazaarSkuInfo>();

        void Update()
        {
            // Answers given while these run wait for the next frame.
            for (int count = mAnswers.Count; count > 0; count--) mAnswers.Dequeue()();
        }

        internal static void Begin()
        {
            if (!mInstance)
            {
                mInstance = new GameObject("IABEventManager").AddComponent<IABEventManager>();
                DontDestroyOnLoad(mInstance.gameObject);
            }

            mInstance.mAnswers.Enqueue(() => billingSupportedEvent?.Invoke());
        }

        internal static void Purchase(string productId, BazaarSkuInfo paidProduct)
        {
            if (paidProduct == null)
            {
                mInstance.mAnswers.Enqueue(() => purchaseFailedEvent?.Invoke("User canceled"));
                return;
            }

            paidProduct.ProductId = productId;
            mInstance.mProducts.RemoveAll(x => x.ProductId == productId);
            mInstance.mProducts.Add(paidProduct);
            var purchase = new BazaarPurchase { ProductId = productId, PurchaseState = BazaarPurchase.BazaarPurchaseState.Purchased };
            mInstance.mPurchases.Add(purchase);
            mInstance.mAnswers.Enqueue(() => purchaseSucceededEvent?.Invoke(purchase));
        }

        internal static void Consume(string productId)
        {
            var purchase = mInstance.mPurchases.First(x => x.ProductId == productId);
            mInstance.mPurchases.Remove(purchase);
            mInstance.mAnswers.Enqueue(() => consumePurchaseSucceededEvent?.Invoke(purchase));
        }

        internal static void QueryInventory(string[] skus)
        {
            var purchases = mInstance.mPurchases.Where(x => skus.Contains(x.ProductId)).ToList();
            var products = mInstance.mProducts.Where(x => skus.Contains(x.ProductId)).ToList();
            mInstance.mAnswers.Enqueue(() => queryInventorySucceededEvent?.Invoke(purchases, products));
        }

        internal static void QuerySkuDetails()
        {
            mInstance.mAnswers.Enqueue(() => querySkuDetailsFailedEvent?.Invoke("Sku details are not available"));
        }
    }
}
