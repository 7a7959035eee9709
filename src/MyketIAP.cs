/*
 * Connects the shop to a market billing service through a StoreHandler component on the same
 * GameObject, with this class as its listener. Init has to run first, since Restore and the
 * consume step use the handler it stores. Restore asks for purchases and product details together.
 * OnPurchasesAndDetailsUpdated parses prices and title amounts, consumes consumable purchases and
 * reports both the inventory and the product info to IAPManager. A finished purchase re-runs
 * Restore, so purchases are reported through that same path.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MyketIAP : MarketIAP, IBillingListener
{
    StoreHandler mHandler;
    /// <summary>
    /// Product details aren't requested here; they arrive with the inventory in
    /// OnPurchasesAndDetailsUpdated after Restore.
    /// </summary>
    public override void GetIapInventoryInfo()
    {
    }

    public override void Init()
    {
        // The handler has to sit on the same GameObject; the reference is kept for Restore and for
        // consuming.
        mHandler = GetComponent<StoreHandler>();
        mHandler.SetUpBillingService(this);
    }

    public override void PurchaseProduct(IAPInfo info)
    {
        Product product=new Product()
        {
            productId = info.ProductId,
            type = info.Type == IAPType.Subscription ? Product.ProductType.SUBSCRIPTION : Product.ProductType.MANAGED_PRODUCT
        };

        // The product type reaches the handler as "subs" for subscriptions and "inapp" otherwise,
        // the same strings GetIAPType reads back.
        GetComponent<StoreHandler>().BuyProduct(product.productId, info.Type == IAPType.Subscription ? "subs" : "inapp");
    }

    public override void Restore()
    {
        List<Product> products = new List<Product>();
        // For every product IAPManager knows, consumables are requested as managed products and
        // every other type as subscriptions.
        foreach (var info in IAPManager.Instance.Infos)
        {
            products.Add(new Product()
            {
                productId = info.ProductId,
                type = info.Type == IAPType.Consumable ? Product.ProductType.MANAGED_PRODUCT : Product.ProductType.SUBSCRIPTION
            });
        }
        mHandler.UpdatePurchasesAndDetails(products.ToArray());
    }

    public void OnBillingServiceSetupFinished()
    {
        ChangeAvalablity(true);
    }

    public void OnConsumeFinished(string productId, string purchaseToken)
    {
        IAPManager.Instance.OnIAPConsume(new IAPPurchesInfo(productId, PurchaseState.Purchased));
    }

    public void OnError(int errorCode, string errorMessage)
    {
        // Service, billing and remote failures mark IAP unavailable; developer errors count as
        // restore failures, unavailable items as consume failures and user cancels as purchase
        // failures; all other codes are ignored.
        switch (errorCode)
        {
            case BillingResponseCode.BILLING_RESPONSE_RESULT_SERVICE_UNAVAILABLE:
                ChangeAvalablity(false);
                break;
            case BillingResponseCode.BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE:
                ChangeAvalablity(false);
                break;
            case BillingResponseCode.BILLING_RESPONSE_RESULT_DEVELOPER_ERROR:
                IAPManager.Instance.OnRestorFailed(errorMessage);
                break;
            case BillingResponseCode.BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE:
                IAPManager.Instance.OnConsumeFailed(errorMessage);
                break;
            case BillingResponseCode.BILLING_RESPONSE_RESULT_REMOTE_EXCEPTION:
                ChangeAvalablity(false);
                break;
            case BillingResponseCode.BILLING_RESPONSE_RESULT_USER_CANCELED:
                IAPManager.Instance.OnPurchesedFailed(errorMessage);
                break;
        }
    }

    /// <summary>
    /// The purchase result comes back through Restore, where consumables are consumed and the
    /// inventory is reported.
    /// </summary>
    public void OnPurchaseFinished(Purchase purchase)
    {
        Restore();
    }

    /// <summary>
    /// Returns Purchased for any state value.
    /// </summary>
    PurchaseState GetState(int state)
    {
        return PurchaseState.Purchased;
    }

    public void OnPurchasesAndDetailsUpdated(List<Purchase> purchases, List<ProductDetail> products)
    {
        List<IAPInfo> mIAPInfo = new List<IAPInfo>();
        string price = string.Empty;
        string amounts = string.Empty;

        for (var i = 0; i < products.Count; i++)
        {
            var item = products[i];
            // Uses the same digit extraction as the Bazaar adapter, keeping only Persian digits
            // mapped to ASCII; here the parsed price is used as is, without dividing by 10.
            foreach (var c in item.price)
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
            // The amount is each char.IsDigit character of the title in order, e.g. "1200 Coins"
            // gives 1200.
            for (int j = 0; j < item.title.Length; j++)
            {
                if (char.IsDigit(item.title[j]))
                {
                    amounts += item.title[j];
                }
            }

            mIAPInfo.Add(new IAPInfo(item.productId, price == string.Empty ? 0 : int.Parse(price), amounts==string.Empty?0:int.Parse(amounts), GetIAPType(item.type), item.title, item.description));
            // Resetting for each product keeps one product's digits from carrying into the next.
            price = string.Empty;
            amounts = string.Empty;
        }

        //inventory
        List<IAPPurchesInfo> inventory = new List<IAPPurchesInfo>();

        foreach (var item in purchases)
        {
            // First throws if no product detail matches a purchase's id, which stops the whole
            // update.
            var type = GetIAPType(products.First(x => x.productId == item.productId).type);
            inventory.Add(new IAPPurchesInfo(item.productId, GetState(item.purchaseState), type));

            if (type== IAPType.Consumable)
            {
                // Consuming passes the purchase token; the handler answers through
                // OnConsumeFinished, which reports the product to IAPManager as consumed with
                // state Purchased.
                mHandler.ConsumePurchase(item.productId,item.purchaseToken);
            }
        }

        // The inventory is reported before the product info.
        IAPManager.Instance.OnRestorSucceeded(inventory);
        IAPManager.Instance.OnGetIapInfosSucceeded(mIAPInfo);

    }

    /// <summary>
    /// Only "subs" is a subscription; "inapp" and any other value fall to Consumable.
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

    public void OnPurchasesUpdated(List<Purchase> purchases)
    {
    }

    /// <summary>
    /// Reported the same way as the user-cancel code in OnError.
    /// </summary>
    public void OnUserCancelPurchase(string errorMessage)
    {
        IAPManager.Instance.OnPurchesedFailed(errorMessage);
    }
}
