// Stand-in for the Tapsell ad plug-in (namespace TapsellSDK), with only the calls TapsellControler makes.
// A request for a zone is filled at once with an ad for that zone. Showing an ad ends through the reward
// listener: a rewarded zone completed and rewarded, any other zone (an interstitial) closed without reward.
// Which zones are rewarded is set on Tapsell's dashboard; here the game's zone table stands for it.
// A native banner request answers with a banner named after its zone; standard banners print that they show or hide.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TapsellSDK
{
    /// <summary>
    /// Named by DummyControler's using alias only.
    /// </summary>
    public static class TapsellAdNetworks
    {
    }

    public class TapsellAd
    {
        public string zoneId;
    }

    public class TapsellAdFinishedResult
    {
        public string zoneId;
        public bool completed;
        public bool rewarded;
    }

    public class TapsellError
    {
        public string error;
    }

    public class TapsellShowOptions
    {
        public const int ROTATION_UNLOCKED = 3;

        public bool backDisabled;
        public bool showDialog;
        public int rotationMode;
        public bool immersiveMode;
    }

    public class TapsellNativeBannerAd
    {
        public string title;
        public string description = "";
        public string callToActionText = "";
        public Texture2D portraitBannerImage;
        public Texture2D landscapeBannerImage;
        public Texture2D iconImage;

        public TapsellNativeBannerAd(string zoneId)
        {
            title = zoneId;
            portraitBannerImage = new Texture2D { name = zoneId };
            landscapeBannerImage = new Texture2D { name = zoneId };
            iconImage = new Texture2D { name = zoneId };
        }

        public void onClicked()
        {
            Debug.Log("Tapsell: native banner " + title + " clicked");
        }
    }

    public static class Tapsell
    {
        static Action<TapsellAdFinishedResult> mRewardListener;

        /// <summary>
        /// The hide callback of each zone whose banner is showing.
        /// </summary>
        static Dictionary<string, Action<string>> mShownBanners = new Dictionary<string, Action<string>>();

        public static void initialize(string key)
        {
        }

        public static void setRewardListener(Action<TapsellAdFinishedResult> listener)
        {
            mRewardListener = listener;
        }

        public static void requestAd(string zoneId, bool cached, Action<TapsellAd> onAdAvailable, Action<string> onNoAdAvailable,
            Action<TapsellError> onError, Action<string> onNoNetwork, Action<TapsellAd> onExpiring)
        {
            onAdAvailable(new TapsellAd { zoneId = zoneId });
        }

        public static void showAd(TapsellAd ad, TapsellShowOptions showOptions)
        {
            bool rewarded = ad.zoneId.AdType(AdProviders.Tapsell).IsRewarded();
            Debug.Log("Tapsell: ad " + ad.zoneId + (rewarded ? " watched, rewarded and closed" : " shown and closed"));
            mRewardListener(new TapsellAdFinishedResult { zoneId = ad.zoneId, completed = true, rewarded = rewarded });
        }

        public static void requestNativeBannerAd(MonoBehaviour caller, string zoneId, Action<TapsellNativeBannerAd> onAdAvailable,
            Action<string> onNoAdAvailable, Action<TapsellError> onError, Action<string> onNoNetwork)
        {
            onAdAvailable(new TapsellNativeBannerAd(zoneId));
        }

        public static void requestBannerAd(string zoneId, int bannerType, int horizontalGravity, int verticalGravity, Action<string> onAdAvailable,
            Action<string> onNoAdAvailable, Action<TapsellError> onError, Action<string> onNoNetwork, Action<string> onHideBanner)
        {
            mShownBanners[zoneId] = onHideBanner;
            Debug.Log("Tapsell: banner " + zoneId + " shown");
            onAdAvailable(zoneId);
        }

        public static void hideBannerAd(string zoneId)
        {
            Action<string> onHideBanner;
            if (!mShownBanners.TryGetValue(zoneId, out onHideBanner)) return;

            mShownBanners.Remove(zoneId);
            Debug.Log("Tapsell: banner " + zoneId + " hidden");
            onHideBanner(zoneId);
        }
    }
}
