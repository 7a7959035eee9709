/*
 * Routes in-app purchase requests to one MarketIAP child component, the one matching
 * MarketManager's current market, and passes results to listeners through static events. Init must
 * run before BuyInApp, GetIapInventoryInfo or Restore, because they all use the chosen market. The
 * On* methods take market results. Purchased items raise OnIapConsumed, restore results replace
 * the stored subscription list and raise OnSubcriptionAvailable, and fetched product info replaces
 * Infos and raises OnIapInfoChanges. In the editor, purchases complete at once, while inventory
 * and restore do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class IAPManager : MonoBehaviour
{
    private static IAPManager mInstance = null;

    public static IAPManager Instance { get => mInstance; }

    private void Awake()
    {
        // Each Awake overwrites the instance, so the last component to wake becomes Instance.
        mInstance = this;
    }
    public delegate void IAPChangeCallBack(List<IAPInfo> Infos);
    public static event IAPChangeCallBack OnIapInfoChanges;

    public delegate void IAPConsumeCallBack(IAPPurchesInfo info);
    public static event IAPConsumeCallBack OnIapConsumed;

    public delegate void SubcriptionPurchesCallBack(List<IAPPurchesInfo> SsbscibtionsPurchesed);
    public static event SubcriptionPurchesCallBack OnSubcriptionAvailable;


    private List<IAPPurchesInfo> mSubscibtionsPurchesed = new List<IAPPurchesInfo>();

    public List<IAPPurchesInfo> SubscibtionsPurchesed => mSubscibtionsPurchesed;

    private List<IAPInfo> mInfos = new List<IAPInfo>();

    MarketIAP[] mMarketsIap;
    MarketIAP mCurrentMarket;

    public List<IAPInfo> Infos { get => mInfos; }

    public void Init(List<IAPInfo> iAPInfos)
    {
        mInfos = iAPInfos;

        mMarketsIap = GetComponentsInChildren<MarketIAP>();
        // First throws InvalidOperationException if no child matches the current market; with
        // several matches, the first in hierarchy order wins.
        mCurrentMarket = mMarketsIap.First(x => x.MarketType == MarketManager.Instance.CurrentMarket);
        mCurrentMarket.Init();
    }

    public void BuyInApp(IAPInfo iap)
    {
        if (Application.isEditor)
        {
            // In the editor the purchase goes straight to OnIAPConsume as a purchased consumable
            // with blank fields, so OnIapConsumed fires without any market.
            OnIAPConsume(new IAPPurchesInfo(iap.ProductId,PurchaseState.Purchased,IAPType.Consumable,"",0,"","","",""));
            return;
        }
        if (mCurrentMarket.IsIAPAvailable)
        {
            mCurrentMarket.PurchaseProduct(iap);
        }
        else
        {            
            UIManager.Instance.CreateDialogBox(DialogType.Dialog, "مارکت در دسترس نیست");
        }
    }

    public void GetIapInventoryInfo()
    {
        if (Application.isEditor)
            return;

        if (mCurrentMarket.IsIAPAvailable)
        {
            mCurrentMarket.GetIapInventoryInfo();
        }
    }

    public void Restore()
    {
        if (Application.isEditor)
            return;
        if (mCurrentMarket.IsIAPAvailable)
        {
            mCurrentMarket.Restore();
            // The loading indicator stays up until OnRestorFailed or OnRestorSucceeded hides it.
            Loading.Instance.Show(LoadingType.Connecting);
        }
        else
        {            
            UIManager.Instance.CreateDialogBox(DialogType.Dialog, "مارکت در دسترس نیست");
        }
    }

    public void OnIAPConsume(IAPPurchesInfo info)
    {

        // Purchases in any other state are dropped without notice.
        if (info.PurchaseState == PurchaseState.Purchased)
        {
            OnIapConsumed?.Invoke(info);

        }
    }

    public void OnRestorFailed(string obj)
    {
        Loading.Instance.DoNotShow();
    }

    public void OnRestorSucceeded(List<IAPPurchesInfo> purchesInfo)
    {
        List<IAPPurchesInfo> mSubscibtionsPurchese = new List<IAPPurchesInfo>();
        
        Loading.Instance.DoNotShow();
        // An empty result shows a dialog and returns, keeping the previous subscription list and
        // raising no event.
        if (purchesInfo.Count == 0)
        {
            UIManager.Instance.CreateDialogBox(DialogType.Dialog, "خريدي براي شما ثبت نشده است");
            return;
        }
        foreach (var item in purchesInfo)
        {
            if (item.Type == IAPType.Subscription)
            {
                mSubscibtionsPurchese.Add(item);
            }
        }
        // The list is replaced, not merged: restoring two consumables and one subscription leaves
        // a one-item list.
        this.mSubscibtionsPurchesed = mSubscibtionsPurchese;

        OnSubcriptionAvailable?.Invoke(mSubscibtionsPurchesed);
    }

    public void OnGetIapInfosFailed(string obj)
    {
        
    }

    public void OnGetIapInfosSucceeded(List<IAPInfo> infos)
    {
        mInfos = infos;
        // Subscribers get the same list instance that Infos returns.
        OnIapInfoChanges?.Invoke(mInfos);
    }

    public void OnConsumeFailed(string obj)
    {          
        UIManager.Instance.CreateDialogBox(DialogType.Dialog, "به اينترنت متصل شويد و خريد خود را بازگرداني کنيد");
    }

    public void OnPurchesedFailed(string obj)
    {               
        UIManager.Instance.CreateDialogBox(DialogType.Dialog, "خرید ناموفق");
    }
}
