// Stand-in for Myket's in-app billing plug-in (StoreHandler, IBillingListener, Product, Purchase, ProductDetail,
// BillingResponseCode, in the global namespace as MyketIAP uses them), with only the calls MyketIAP makes.
// The StoreHandler component answers its listener on the next frame. Billing is set up; every purchase answers
// unpaid (OnUserCancelPurchase); purchases and details hold only purchases paid and not yet consumed and the
// products paid for, so they are empty unless a test paid (sku details are not served otherwise).
// StoreHandler.PayNextPurchase is for tests only (nothing in the game calls it): it makes the next purchase paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public interface IBillingListener
{
    void OnBillingServiceSetupFinished();
    void OnPurchaseFinished(Purchase purchase);
    void OnUserCancelPurchase(string errorMessage);
    void OnPurchasesAndDetailsUpdated(List<Purchase> purchases, List<ProductDetail> products);
    void OnConsumeFinished(string productId, string purchaseToken);
}

public static class BillingResponseCode
{
    public const int BILLING_RESPONSE_RESULT_USER_CANCELED = 1;
    public const int BILLING_RESPONSE_RESULT_SERVICE_UNAVAILABLE = 2;
    public const int BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE = 3;
    public const int BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE = 4;
    public const int BILLING_RESPONSE_RESULT_DEVELOPER_ERROR = 5;
    public const int BILLING_RESPONSE_RESULT_REMOTE_EXCEPTION = -1001;
}

public class Product
{
    public enum ProductType
    {
        MANAGED_PRODUCT,
        SUBSCRIPTION
    }

    public string productId;
    public ProductType type;
}

public class Purchase
{
    public string productId;
    public string purchaseToken;
    public int purchaseState;
}

public class ProductDetail
{
    public string productId;
    public string type;
    public string price;
    public string title;
    public string description;
}

public class StoreHandler : MonoBehaviour
{
    static string mPaidPrice;

    IBillingListener mListener;
    Queue<Action> mAnswers = new Queue<Action>();
    List<Purchase> mPurchases = new List<Purchase>();
    List<ProductDetail> mProducts = new List<ProductDetail>();

    /// <summary>
    /// For tests only. The next BuyProduct is paid: the store records the purchase and from then on knows the product
    /// with the type it was bought as and this price, written as the store writes it (Persian digits).
    /// </summary>
    public static void PayNextPurchase(string price)
    {
        mPaidPrice = price;
    }

    void Update()
    {
        // Answers given while these run wait for the next frame.
        for (int count = mAnswers.Count; count > 0; count--) mAnswers.Dequeue()();
    }

    public void SetUpBillingService(IBillingListener listener)
    {
        mListener = listener;
        mPaidPrice = null;
        mAnswers.Enqueue(() => mListener.OnBillingServiceSetupFinished());
    }

    public void BuyProduct(string productId, string type)
    {
        if (mPaidPrice == null)
        {
            mAnswers.Enqueue(() => mListener.OnUserCancelPurchase("User canceled"));
            return;
        }

        mProducts.RemoveAll(x => x.productId == productId);
        mProducts.Add(new ProductDetail { productId = productId, type = type, price = mPaidPrice, title = "", description = "" });
        mPaidPrice = null;
        var purchase = new Purchase { productId = productId, purchaseToken = Guid.NewGuid().ToString(), purchaseState = 0 };
        mPurchases.Add(purchase);
        mAnswers.Enqueue(() => mListener.OnPurchaseFinished(purchase));
    }

    public void UpdatePurchasesAndDetails(Product[] products)
    {
        // As the store's inventory query does: every purchase owned, whatever was asked; details of the owned and the asked.
        var purchases = mPurchases.ToList();
        var details = mProducts.Where(x => purchases.Any(p => p.productId == x.productId) || products.Any(p => p.productId == x.productId)).ToList();
        mAnswers.Enqueue(() => mListener.OnPurchasesAndDetailsUpdated(purchases, details));
    }

    public void ConsumePurchase(string productId, string purchaseToken)
    {
        mPurchases.RemoveAll(x => x.purchaseToken == purchaseToken);
        mAnswers.Enqueue(() => mListener.OnConsumeFinished(productId, purchaseToken));
    }
}
