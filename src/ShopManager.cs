/*
 * Registers the store's products with IAPManager and turns completed purchases into rewards. Start
 * prepares every IAP and builds one IAPInfo per product: the no-ads product as a subscription with
 * 0 coins, the rest as consumables. It then subscribes to price, consumption and subscription
 * events and starts the store; claims raise OnIAPClaimed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ShopManager : MonoBehaviour
{
    private static ShopManager mInstance;
    public IAP NoAds;
    public IAP TestIap;
    public IAP[] InAppPurcheses;

    public static ShopManager Instance => mInstance;

    public delegate void IAPReqCallBack(IAP iap);
    public static event IAPReqCallBack OnIAPRequest;
    public delegate void IAPBuyCallBack(IAP iap);
    public static event IAPBuyCallBack OnIAPClaimed;

    private void Awake()
    {
        mInstance = this;
    }
    public void BuyInApp(IAP iap)
    {
        // The purchase type comes from IsNoAds, so a no-ads product is bought as a subscription.
        IAPManager.Instance.BuyInApp(new IAPInfo(iap.Key, iap.Cost, iap.GetRewardAmount(RewardType.Coin), iap.IsNoAds ? IAPType.Subscription : IAPType.Consumable));
        OnIAPRequest?.Invoke(iap);
    }
    private void Start()
    {
        foreach (var iap in InAppPurcheses) iap.SetBasicData();
        TestIap.SetBasicData();
        NoAds.SetBasicData();

        List<IAPInfo> pruchasses = new List<IAPInfo>();
        pruchasses.Add(new IAPInfo(TestIap.Key, TestIap.Cost, TestIap.GetRewardAmount(RewardType.Coin), IAPType.Consumable));
        pruchasses.Add(new IAPInfo(NoAds.Key, NoAds.Cost, 0, IAPType.Subscription));
        foreach (var iap in InAppPurcheses) pruchasses.Add(new IAPInfo(iap.Key, iap.Cost, iap.GetRewardAmount(RewardType.Coin), IAPType.Consumable));
        IAPManager.OnIapInfoChanges += OnIapInfoChanges;
        IAPManager.OnIapConsumed += Claim;
        // Init receives the full product list before the inventory query runs.
        IAPManager.Instance.Init(pruchasses);
        IAPManager.Instance.GetIapInventoryInfo();
        IAPManager.OnSubcriptionAvailable += OnSubcriptionAvailable;
    }

    private void OnSubcriptionAvailable(List<IAPPurchesInfo> SubscibtionsPurchesed)
    {
        // Only subscriptions whose id equals NoAds.Key are claimed.
        foreach (var item in SubscibtionsPurchesed)
        {
            if (item.ProductId == NoAds.Key)
            {
                Claim(item);
            }
        }
    }

    private void OnIapInfoChanges(List<IAPInfo> Infos)
    {
        // Prices are refreshed only for InAppPurcheses; TestIap and NoAds keep their base data.
        foreach (var Iap in InAppPurcheses)
        {

            if (Infos.Exists(s => s.ProductId == Iap.Key))
            {
                var info = Infos.Where(s => s.ProductId == Iap.Key).First();
                Iap.SetNewData(info.Price);
            }
        }
    }

    public void Claim(IAPPurchesInfo info)
    {
        // An id that matches none of InAppPurcheses or NoAds falls back to TestIap, so an unknown
        // id still claims TestIap.
        IAP iap=TestIap;
        var Iaps = InAppPurcheses.ToList();
        Iaps.Add(NoAds);
        if (Iaps.Exists(x => x.Key == info.ProductId))
        {
            iap = Iaps.Where(x => x.Key == info.ProductId).First();
        }
        iap.Claim();
        OnIAPClaimed?.Invoke(iap);
    }
}
