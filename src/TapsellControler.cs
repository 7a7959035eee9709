/*
 * Drives the Tapsell SDK. Init sets up the SDK with the provider key and a reward listener.
 * RequestAd fetches an ad per zone, caches it in mAds and reports availability to AdManager.
 * ShowVideo later plays the cached ad, and the reward listener reports the outcome through
 * AdShowFinished.
 */
using System.Collections.Generic;


using UnityEngine;

using TapsellSDK;

using Ad = TapsellSDK.TapsellAd;

public class TapsellControler : AdProviderControler
{
    /// <summary>
    /// Holds the latest ad per zone type. Each request overwrites the entry, and a request that
    /// gets no ad stores null.
    /// </summary>
    Dictionary<AdZoneType, TapsellAd> mAds = new Dictionary<AdZoneType, TapsellAd>();
    public override void Init()
    {
        Tapsell.initialize(ProviderType.Key());

        Tapsell.setRewardListener(resault =>
        {
            AdShowFinished(resault);
        });
    }

    /// <summary>
    /// Of the five callbacks only the first carries an ad. The other four all record a null ad and
    /// send no availability report.
    /// </summary>
    public override void RequestAd(AdZoneType type)
    {
        Tapsell.requestAd(type.ZoneID(AdProviders.Tapsell), true, resault =>
        {
            CallBack(resault, true, type);
        }, zoneId =>
        {
            CallBack(null, false, type);
        }, error =>
        {
            CallBack(null, false, type);
        }, zoneID =>
        {
            CallBack(null, false, type);
        }, resault =>
        {
            CallBack(null, false, type);
        });
    }

    void CallBack(Ad ad, bool available, AdZoneType type)
    {
        if (available)
        {
            // Availability is reported with reward and completed both false; the real outcome
            // flags arrive later through AdShowFinished.
            AdManager.VideoAdAvailable(new VideoAdInfo(ProviderType, type,false,false));
        }

        mAds[type] = ad;
    }
    public override void ShowNativeBanner(AdZoneType type)
    {
        Tapsell.requestNativeBannerAd(this, type.ZoneID(ProviderType), (result) =>
        {
            //OnBannerAvailable
            Debug.LogError("NativeBanner Request Done");
            // The click action wraps the SDK result's onClicked, so
            // NativeBannerInfo.Native_OnClick can forward clicks without knowing the SDK type.
            AdManager.SetNativeBanner(new NativeBannerInfo(ProviderType, type, result.title, result.description, result.callToActionText, result.portraitBannerImage, result.landscapeBannerImage, result.iconImage,() =>
            {
                result.onClicked();
            }));

        }, zoneId =>
        {
            Debug.LogError("No NativeAd Available");
            //OnNoBannerAvailable
        }, error =>
        {
            Debug.LogError(error.error);
            //OnError
        }, zoneId =>
        {
            Debug.LogError("No Network Available For NativeAd");
            //OnNoNetworkAvailable
        });
    }

    public override void HideStandardBanner(AdZoneType type)
    {
        Tapsell.hideBannerAd(type.ZoneID(ProviderType));
    }

    public override void ShowStandardBanner(BannerType BannerType, AdZoneType type)
    {
        Tapsell.requestBannerAd(type.ZoneID(ProviderType), (int)BannerType, 2, 5, message =>
        {
            Debug.Log("Request Banner Failed With Error " + message);
        }, message =>
        {
            Debug.Log("No Ad Availble Because " + message);
        }, error =>
        {
            Debug.Log("Banner Errored With Error " + error);
        }, message =>
        {
            Debug.Log("Network Unavailable " + message);
        }, message =>
        {
            Debug.Log("Banner Hide " + message);
        });
    }

    public override void ShowVideo(AdZoneType type)
    {
        TapsellShowOptions showOptions = new TapsellShowOptions();

        showOptions.backDisabled = type != AdZoneType.Interstitial;
        showOptions.showDialog = false;
        showOptions.rotationMode = TapsellShowOptions.ROTATION_UNLOCKED;
        showOptions.immersiveMode = true;

        // Throws KeyNotFoundException if RequestAd has never run for this zone.
        Tapsell.showAd(mAds[type], showOptions);
    }

    void AdShowFinished(TapsellAdFinishedResult result)
    {
        // AdType maps the finished result's zone ID back to a zone type and throws if the ID is
        // not in the Tapsell table. The SDK's rewarded and completed flags pass through unchanged.
        AdManager.ShowCallBack(new VideoAdInfo(ProviderType, result.zoneId.AdType(ProviderType), result.rewarded,result.completed));
    }
}
