/*
 * Ad provider that needs no network. Requests succeed at once, videos finish at once as completed,
 * and native banners come from a list assigned in the inspector.
 */
using UnityEngine;

using Types = TapsellSDK.TapsellAdNetworks;

public class DummyControler : AdProviderControler
{
    public NativeBannerInfo[] OurNativeBanners;

    public override void HideStandardBanner(AdZoneType type)
    {
        Debug.Log("Dummy Add Not Support Banner Ads");
    }

    public override void Init()
    {
        Debug.Log("Dummy Add Worked");
    }

    public override void RequestAd(AdZoneType type)
    {
        AdManager.VideoAdAvailable(new VideoAdInfo(ProviderType, type, type != AdZoneType.Interstitial, true));
    }

    public override void ShowNativeBanner(AdZoneType type)
    {
        // Random.Range with ints excludes the upper bound, so every index it returns is valid, but
        // an empty array makes the indexing throw. The chosen shared instance is changed in place
        // to the requested zone type.
        NativeBannerInfo bannerInfo = OurNativeBanners[UnityEngine.Random.Range(0, OurNativeBanners.Length)];

        bannerInfo.ZoneType = type;

        AdManager.SetNativeBanner(bannerInfo);

        Debug.Log("Dummy Native");
    }

    public override void ShowStandardBanner(BannerType BannerType, AdZoneType type)
    {
        Debug.Log("Dummy Add Not Support Banner Ads");
    }

    public override void ShowVideo(AdZoneType type)
    {
        AdManager.ShowCallBack(new VideoAdInfo(ProviderType, type, type != AdZoneType.Interstitial, true));
    }
}
