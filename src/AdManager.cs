/*
 * Coordinates the ad providers found among this object's active children. At startup it keeps only
 * the providers for the current platform and initializes them; the providers then report ready ads
 * back into static caches of video and native banner ads. Callers request ads with PrepareAdd,
 * check them with the availability methods and play a video with ShowAdd. ShowAdd keeps the reward
 * callbacks and zone in shared static fields until a provider reports the result through
 * ShowCallBack. All state is static, and PrepareAdd does nothing until Start has run Initialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    private static AdManager mInstance;

    public static AdManager Instance { get { return mInstance; } }

    private void Awake()
    {
        // The last instance to wake becomes Instance, but every cache and event is static, so all
        // instances share them.
        mInstance = this;
    }

    /// <summary>
    /// Only one pair of callbacks is held at a time: a second ShowAdd before the first result
    /// replaces them, so that result reaches the newer caller.
    /// </summary>
    private static Action mRewardedSuccesedCallBack;
    private static Action mRewardedFailedCallBack;
    private static float mElapesdTime = 0f;

    private static AdZoneType mLastVideoType;

    private static bool mIsInitialized = false;

    private static List<AdProviderControler> mAvailableProviders = new List<AdProviderControler>();
    private static List<NativeBannerInfo> mAvailableNativeBannerAds = new List<NativeBannerInfo>();
    private static List<VideoAdInfo> mAvailableVideoAds = new List<VideoAdInfo>();

    /// <summary>
    /// Captured before platform filtering, so editor playback and RequestNativeBanner can still use
    /// Dummy after it is filtered out of mAvailableProviders.
    /// </summary>
    private static AdProviderControler mDummyAdd;

    public delegate void WathchvideoCallback(AdZoneType type);
    public static event WathchvideoCallback OnVideoWatched;

    public delegate void NativeBannerAvailableCallBack(NativeBannerInfo info);
    public static event NativeBannerAvailableCallBack OnNativeAvailable;

    public delegate void NativeBannerDeletedCallBack(NativeBannerInfo info);
    public static event NativeBannerDeletedCallBack OnNativeDeleted;

    public delegate void NeedVideoCallBack(AdZoneType type);
    public static event NeedVideoCallBack onVideoNeeded;

    public delegate void AddAvailableCallBack(AdZoneType availableType);
    public static event AddAvailableCallBack OnAdAvailable;

    public static bool AdVideoAvailable(AdZoneType type)
    {
        return mAvailableVideoAds.Exists(x => x.ZoneType == type);
    }


    public static bool NativeBannerAvailable(AdZoneType type)
    {
        return mAvailableNativeBannerAds.Exists(x => x.ZoneType == type);


    }
    public static void ShowAdd(AdZoneType type, Action succesedCallback = null, Action failCallBack = null)
    {

        // With no cached video the method returns without calling either callback, and any earlier
        // callbacks stay stored.
        if (!AdVideoAvailable(type)) { return; }

        mElapesdTime = 0f;

        mRewardedSuccesedCallBack = succesedCallback;
        mRewardedFailedCallBack = failCallBack;
        mLastVideoType = type;


        // Off the editor, the first provider in ProviderOrder that has a cached video of this zone
        // shows it.
        if (!Application.isEditor)
        {
            foreach (var provider in AdManagerExtentions.ProviderOrder)
            {
                if (mAvailableVideoAds.Exists(x => x.Provider == provider && x.ZoneType == type))
                {
                    var item = mAvailableVideoAds.First(x => x.Provider == provider && x.ZoneType == type);
                    // Removing the entry before showing means each cached video plays at most
                    // once; another must arrive through VideoAdAvailable.
                    mAvailableVideoAds.Remove(item);

                    mAvailableProviders.First(x => x.ProviderType == provider).ShowVideo(type);

                    return;
                }
            }
        }
        else
        {
            // In the editor the cached entry is not removed, so the same zone stays available for
            // repeated tests.
            mDummyAdd.ShowVideo(type);
        }

    }

    public static void ShowCallBack(VideoAdInfo info)
    {
        // Non-reward videos trigger no callback; a reward video that did not complete calls only
        // the failure callback.
        if (info.Reward)
        {
            if (info.Completed)
            {
                GetRewarded();
            }
            else
            {
                if (mRewardedFailedCallBack != null) { mRewardedFailedCallBack(); }


            }



        }
    }

    private static void GetRewarded()
    {
        if (mRewardedSuccesedCallBack != null) { mRewardedSuccesedCallBack(); }

        // OnVideoWatched is raised only on devices, so editor test views are not reported to its
        // listeners.
        if (!Application.isEditor)
        {
            if (OnVideoWatched != null) { OnVideoWatched(mLastVideoType); }
        }
    }

    public static void PrepareAdd(AdZoneType type)
    {
        // Requests made before Initialize are dropped, not queued.
        if (!mIsInitialized) { return; }

        foreach (var item in mAvailableProviders)
        {
            item.RequestAd(type);
        }

        if (onVideoNeeded != null)
        {
            onVideoNeeded(type);
        }
    }


    public static void VideoAdAvailable(VideoAdInfo info)
    {

        // At most one video is cached per zone and provider pair; a new report for the same pair
        // replaces the older entry instead of adding a second.
        if (mAvailableVideoAds.Exists(x => x.ZoneType == info.ZoneType && x.Provider == info.Provider))
        {
            mAvailableVideoAds.Remove(mAvailableVideoAds.First(x => x.ZoneType == info.ZoneType && x.Provider == info.Provider));
        }

        mAvailableVideoAds.Add(info);

        if (OnAdAvailable != null) { OnAdAvailable(info.ZoneType); }
    }

    private void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        // Passing false leaves out inactive children, so a disabled provider object is never
        // initialized.
        mAvailableProviders = GetComponentsInChildren<AdProviderControler>(false).ToList();

        // Dummy must exist as an active child, or First throws here.
        mDummyAdd = mAvailableProviders.First(x => x.ProviderType == AdProviders.Dummy);

        if (Application.isEditor)
        {
            mAvailableProviders = mAvailableProviders.Where(x => x.Platform == AdPlatform.Editor).ToList();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            mAvailableProviders = mAvailableProviders.Where(x => x.Platform == AdPlatform.AndroidOnly || x.Platform == AdPlatform.BothAndroidAndIOS).ToList();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            mAvailableProviders = mAvailableProviders.Where(x => x.Platform == AdPlatform.IOSOnly || x.Platform == AdPlatform.BothAndroidAndIOS).ToList();
        }

        foreach (var item in mAvailableProviders)
        {
            item.Init();
        }

        mIsInitialized = true;
    }

    public static void ShowStandardBanner(AdZoneType type, BannerType bannerType)
    {
        // Random.Range with int arguments excludes the maximum, so with three providers the index
        // is 0, 1 or 2.
        mAvailableProviders[UnityEngine.Random.Range(0, mAvailableProviders.Count)].ShowStandardBanner(bannerType, type);
    }
    public static void HideStandardBanner(AdZoneType type)
    {
        foreach (var item in mAvailableProviders)
        {
            item.HideStandardBanner(type);
        }
    }

    public static void RequestNativeBanner(AdZoneType type)
    {
        // In the editor Dummy normally also passes the filter, so it can receive this request
        // twice.
        mDummyAdd.ShowNativeBanner(type);

        foreach (var item in mAvailableProviders)
        {
            item.ShowNativeBanner(type);
        }
    }

    public static NativeBannerInfo GetNativeBanner(AdZoneType zoneType)
    {
        // About one call in four, and always in the editor, returns the Dummy native banner for
        // the zone when one is cached; the final fallback throws when none of the zone is cached.
        if ((UnityEngine.Random.Range(0, 4) == 0 || Application.isEditor) && mAvailableNativeBannerAds.Exists(x => x.AdProvider == AdProviders.Dummy && x.ZoneType == zoneType))
        {
            return mAvailableNativeBannerAds.First(x => x.AdProvider == AdProviders.Dummy && x.ZoneType == zoneType);
        }

        // ProviderOrder sets the priority; the first provider in that order with a cached banner
        // for the zone wins.
        foreach (var provider in AdManagerExtentions.ProviderOrder)
        {
            if (mAvailableNativeBannerAds.Exists(x => x.AdProvider == provider && x.ZoneType == zoneType))
            {
                return mAvailableNativeBannerAds.First(x => x.AdProvider == provider && x.ZoneType == zoneType);
            }
        }

        // Reached when the zone's banners come only from providers missing from ProviderOrder.
        return mAvailableNativeBannerAds.First(x => x.ZoneType == zoneType);
    }

    public static void SetNativeBanner(NativeBannerInfo native)
    {
        // Unlike videos, native banners are not de-duplicated, so one provider can hold several
        // entries for a zone.
        mAvailableNativeBannerAds.Add(native);

        if (OnNativeAvailable != null)
        {
            OnNativeAvailable(native);
        }
    }


    public static void DeleteNativeBanner(NativeBannerInfo native)
    {
        mElapesdTime = 0f;

        // The event fires before removal, so handlers still find the banner in the cache.
        if (OnNativeDeleted != null)
        {
            OnNativeDeleted(native);
        }

        mAvailableNativeBannerAds.Remove(native);
    }
}
