/*
 * Drives the TapsellPlus SDK, whose callbacks carry zone IDs that are mapped back to zone types.
 * RequestAd chooses a rewarded-video or an interstitial request by zone type. ShowVideo reports to
 * AdManager.ShowCallBack from the reward, error or close callback, and mLastCalimedRewardedInfo
 * keeps a rewarded zone from being reported twice when its close follows a reward.
 */
using TapsellPlusSDK;
using UnityEngine;


public class TapsellPlusControler : AdProviderControler
{
    /// <summary>
    /// The reward and error callbacks set this and CheckClose clears it, so it holds the last
    /// reported outcome only until the next close.
    /// </summary>
    VideoAdInfo mLastCalimedRewardedInfo;
   
    public override void Init()
    {
        TapsellPlus.initialize(ProviderType.Key());
    }

    public override void HideStandardBanner(AdZoneType type)
    {
        TapsellPlus.hideBanner();
    }

    public override void RequestAd(AdZoneType type)
    {
        if (type.IsRewarded())
        {
            // A failed request is only logged; AdManager hears nothing unless an ad becomes
            // available.
            TapsellPlus.requestRewardedVideo(type.ZoneID(ProviderType), zoneId =>
            {
                AdManager.VideoAdAvailable(new VideoAdInfo(ProviderType, zoneId.AdType(ProviderType), true,false));
            }, error =>
            {
                Debug.LogError("Error "+ error.message);
            });
        }
        else
        {
            TapsellPlus.requestInterstitial(type.ZoneID(ProviderType), zoneId =>
            {
                AdManager.VideoAdAvailable(new VideoAdInfo(ProviderType, zoneId.AdType(ProviderType), false,false));
            }, error =>
            {
                Debug.LogError("Error " + error.message);
            });
        }
    }

    public override void ShowNativeBanner(AdZoneType type)
    {
        TapsellPlus.requestNativeBanner(this, type.ZoneID(ProviderType), result =>
        {
            AdManager.SetNativeBanner(new NativeBannerInfo(ProviderType, type, result.title, result.description, result.callToActionText, result.portraitBannerImage, result.landscapeBannerImage, result.iconImage, () =>
             {
                 result.clicked();
             }));
        }, error =>
        {
            Debug.LogError("Error " + error.message);
        });
    }

    public override void ShowStandardBanner(BannerType BannerType, AdZoneType type)
    {
        TapsellPlus.showBannerAd(type.ZoneID(ProviderType), (int)BannerType, 2, 5, zoneId =>
        {
        }, error =>
        {
            Debug.LogError("Error " + error.message);
        });
    }

    public override void ShowVideo(AdZoneType type)
    {
        TapsellPlus.showAd(type.ZoneID(ProviderType), zoneId =>
        {
        }, zoneId =>
        {
            var zoneType = zoneId.AdType(ProviderType);

           
            // Non-rewarded zones report on close with both flags false; rewarded zones leave the
            // decision to CheckClose.
            if (!zoneType.IsRewarded())
            { AdManager.ShowCallBack(new VideoAdInfo(ProviderType, zoneType, false,false)); }
            else
            { CheckClose(zoneType); }
        }, zoneId =>
        {
            var zoneType = zoneId.AdType(ProviderType);

            mLastCalimedRewardedInfo = new VideoAdInfo(ProviderType, zoneType, zoneType.IsRewarded(), true);
            
            AdManager.ShowCallBack(mLastCalimedRewardedInfo);
        }
        , error =>
        {
            // An error is reported as completed, with the requested zone's reward flag, and
            // recorded so that a later close does not report again.
            mLastCalimedRewardedInfo = new VideoAdInfo(ProviderType, type, type.IsRewarded(),true);

            AdManager.ShowCallBack(mLastCalimedRewardedInfo);

        });
    }
    /// <summary>
    /// Reports a not-completed outcome unless the last recorded outcome is for this same zone. A
    /// reward for FreeCoin followed by its close reports once, while a close with no reward reports
    /// completed false. The record is cleared in both cases.
    /// </summary>
    public void CheckClose(AdZoneType zone)
    {
        if (mLastCalimedRewardedInfo == null)
            AdManager.ShowCallBack(new VideoAdInfo(ProviderType, zone, zone.IsRewarded(), false));
        else if (mLastCalimedRewardedInfo.ZoneType != zone)
            AdManager.ShowCallBack(new VideoAdInfo(ProviderType, zone, zone.IsRewarded(), false));

        mLastCalimedRewardedInfo = null;
    }
}
