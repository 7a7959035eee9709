/*
 * Connects the shop to the Bazaar billing plugin. Init collects product ids from IAPManager,
 * starts the plugin with the public key and routes each plugin event to an IAPManager callback or
 * an availability change. A successful purchase triggers an inventory query. The inventory handler
 * reports owned items, consumes consumable ones and then reuses the returned SKU details to report
 * prices and amounts. Init has to run before GetIapInventoryInfo or Restore, since both query with
 * the id list it builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BazaarPlugin;
using UnityEngine;

public class CafeBazarIAP : MarketIAP
{
    public string PublicKey;
    /// <summary>
    /// Product ids used for the detail and inventory queries; each Init call fills it from
    /// IAPManager.Instance.Infos.
    /// </summary>
    List<string> mSku=new List<string>();
    

    public override void Init()
    {
        // Repeated Init calls append the ids again and subscribe another set of handlers, so each
        // later event would be handled more than once.
        foreach (var info in IAPManager.Instance.Infos)
        {
            mSku.Add(info.ProductId);
        }

        BazaarIAB.init(PublicKey);

        // Availability is set only by these two events; until one fires, IsIAPAvailable keeps its
        // default of false.
        IABEventManager.billingSupportedEvent += () =>
        {
            ChangeAvalablity(true);
        };
        IABEventManager.billingNotSupportedEvent += (error) =>
        {
            ChangeAvalablity(false);
        };

        // A successful purchase isn't reported directly; its handler re-queries the inventory,
        // where the item is reported and consumed.
        IABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        IABEventManager.purchaseFailedEvent += (error) =>
        {
            IAPManager.Instance.OnPurchesedFailed(error);
        };
        IABEventManager.consumePurchaseFailedEvent += (error) =>
        {
            IAPManager.Instance.OnConsumeFailed(error);
        };
        // Fires after consumeProduct in the inventory handler; the purchase goes to IAPManager
        // with its state mapped through GetState.
        IABEventManager.consumePurchaseSucceededEvent += (purchase) =>
        {
            IAPManager.Instance.OnIAPConsume(new IAPPurchesInfo(purchase.ProductId, GetState(purchase.PurchaseState)));
        };
          
        IABEventManager.querySkuDetailsSucceededEvent += querySkuDetailsSucceededEvent;
        IABEventManager.querySkuDetailsFailedEvent += (error) =>
        {
            IAPManager.Instance.OnGetIapInfosFailed(error);           
        };
        IABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        IABEventManager.queryInventoryFailedEvent += (error) =>
        {
            IAPManager.Instance.OnRestorFailed(error);
        };
    }

    public override void GetIapInventoryInfo()
    {
        BazaarIAB.querySkuDetails(mSku.ToArray());
    }

    public override void Restore()
    {
        BazaarIAB.queryInventory(mSku.ToArray());
    }

    public override void PurchaseProduct(IAPInfo info)
    {       
        BazaarIAB.purchaseProduct(info.ProductId);
    }
    /// <summary>
    /// Purchases reach IAPManager only through the inventory round trip started here.
    /// </summary>
    void purchaseSucceededEvent(BazaarPurchase item)
    {
        Restore();
    }

    void queryInventorySucceededEvent(List<BazaarPurchase> arg1, List<BazaarSkuInfo> arg2)
    {
        List<IAPPurchesInfo> inventory = new List<IAPPurchesInfo>();

        foreach (var item in arg1)
        {
            // First throws if the SKU details have no entry for an owned product id, which aborts
            // the whole report.
            var type = GetIAPType(arg2.First(x => x.ProductId == item.ProductId).Type);
            inventory.Add(new IAPPurchesInfo(item.ProductId, GetState(item.PurchaseState),type));

            // Consumables are consumed right after being listed, so the next inventory query no
            // longer returns them; the result arrives through the consume success or failure
            // event.
            if (type==IAPType.Consumable )
            {
                BazaarIAB.consumeProduct(item.ProductId);
            }

        }

        IAPManager.Instance.OnRestorSucceeded(inventory);
        // The same SKU details also build the price list, so a restore refreshes shop info without
        // a separate querySkuDetails call.
        querySkuDetailsSucceededEvent(arg2);
    }

    /// <summary>
    /// Only "subs" maps to Subscription; "inapp" and any other or null type fall to Consumable.
    /// </summary>
    IAPType GetIAPType(string type)
    {
        switch (type)
        {
            case "subs":
                return IAPType.Subscription;        
            default:
            case "inapp":
                return IAPType.Consumable;
        }
    }

    /// <summary>
    /// Unknown states reach Canceled through the shared default label.
    /// </summary>
    PurchaseState GetState(BazaarPurchase.BazaarPurchaseState state)
    {
        switch (state)
        {

            case BazaarPurchase.BazaarPurchaseState.Purchased:
                return PurchaseState.Purchased;
            case BazaarPurchase.BazaarPurchaseState.Refunded:
                return PurchaseState.Refunded;
            default:
            case BazaarPurchase.BazaarPurchaseState.Canceled:
                return PurchaseState.Canceled;
        }
    }

    void querySkuDetailsSucceededEvent(List<BazaarSkuInfo> obj)
    {
        List<IAPInfo> mIAPInfo=new List<IAPInfo>();
        String price = String.Empty;
        // Digit accumulators for one product; they are reset at the end of each iteration so the
        // next product starts empty.
        String amounts = String.Empty;

        for (var i = 0; i < obj.Count; i++)
        {
            var info = obj[i];
            // Keeps only the ten Persian digits, mapping each to its ASCII counterpart; every
            // other character, including ASCII digits, separators and currency text, is dropped.
            foreach (var c in info.Price)
            {
                switch (c)
                {
                    case '۰':
                        price += "0";
                        break;
                    case '۱':
                        price += "1";
                        break;
                    case '۲':
                        price += "2";
                        break;
                    case '۳':
                        price += "3";
                        break;
                    case '۴':
                        price += "4";
                        break;
                    case '۵':
                        price += "5";
                        break;
                    case '۶':
                        price += "6";
                        break;
                    case '۷':
                        price += "7";
                        break;
                    case '۸':
                        price += "8";
                        break;
                    case '۹':
                        price += "9";
                        break;
                }
            }
            // Collects each char.IsDigit character of the title in order, e.g. a title of "500
            // Coins" gives an amount of 500.
            for (int j = 0; j < info.Title.Length; j++)
            {
                if (Char.IsDigit(info.Title[j]))
                {
                    amounts += info.Title[j];
                }
            }

            // Price is the parsed digit string divided by 10 with integer division, e.g. "۱۲۳۴۵"
            // becomes 12345 and then 1234; an empty string gives 0 instead of being parsed.
            mIAPInfo.Add(new IAPInfo(info.ProductId, price == string.Empty ? 0 : int.Parse(price)/10, amounts==string.Empty?0:int.Parse(amounts),
                GetIAPType(info.Type), info.Title, info.Description));
            price = string.Empty;
            amounts = string.Empty;
        }

        IAPManager.Instance.OnGetIapInfosSucceeded(mIAPInfo);
    }
}
