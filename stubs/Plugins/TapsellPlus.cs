// Stand-in for the TapsellPlus ad plug-in (TapsellPlusSDK.TapsellPlus; TapsellError and ClickHandler are
// the plug-in's own files in src/TapsellPlusSDK), with only the calls TapsellPlusControler makes.
// A request for a zone is filled at once with an ad for that zone. Showing a rewarded zone opens it,
// reports it rewarded, then closed; an interstitial opens and closes; a zone with no ad left gives the error.
// A native banner request answers with a banner named after its zone; the standard banner prints that it shows or hides.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TapsellPlusSDK
{
    public class TapsellPlusNativeBanner
    {
        public string title;
        public string description = "";
        public string callToActionText = "";
        public Texture2D portraitBannerImage;
        public Texture2D landscapeBannerImage;
        public Texture2D iconImage;

        public TapsellPlusNativeBanner(string zoneId)
        {
            title = zoneId;
            portraitBannerImage = new Texture2D { name = zoneId };
            landscapeBannerImage = new Texture2D { name = zoneId };
            iconImage = new Texture2D { name = zoneId };
        }

        public void clicked()
        {
            Debug.Log("TapsellPlus: native banner " + title + " clicked");
        }
    }

    public static class TapsellPlus
    {
        /// <summary>
        /// The zones holding an ad not shown yet, with whether it was requested as rewarded.
        /// </summary>
        static Dictionary<string, bool> mFilledZones = new Dictionary<string, bool>();
        static string mShownBanner;

        public static void initialize(string key)
        {
        }

        public static void requestRewardedVideo(string zoneId, Action<string> onAvailable, Action<TapsellError> onError)
        {
            mFilledZones[zoneId] = true;
            onAvailable(zoneId);
        }

        public static void requestInterstitial(string zoneId, Action<string> onAvailable, Action<TapsellError> onError)
        {
            mFilledZones[zoneId] = false;
            onAvailable(zoneId);
        }

        public static void showAd(string zoneId, Action<string> onOpened, Action<string> onClosed, Action<string> onRewarded, Action<TapsellError> onError)
        {
            bool rewarded;
            if (!mFilledZones.TryGetValue(zoneId, out rewarded))
            {
                onError(new TapsellError(zoneId, "No ad is ready for this zone"));
                return;
            }

            mFilledZones.Remove(zoneId);
            Debug.Log("TapsellPlus: ad " + zoneId + (rewarded ? " watched, rewarded and closed" : " shown and closed"));
            onOpened(zoneId);
            if (rewarded) onRewarded(zoneId);
            onClosed(zoneId);
        }

        public static void requestNativeBanner(MonoBehaviour caller, string zoneId, Action<TapsellPlusNativeBanner> onAvailable, Action<TapsellError> onError)
        {
            onAvailable(new TapsellPlusNativeBanner(zoneId));
        }

        public static void showBannerAd(string zoneId, int bannerType, int horizontalGravity, int verticalGravity, Action<string> onAvailable, Action<TapsellError> onError)
        {
            mShownBanner = zoneId;
            Debug.Log("TapsellPlus: banner " + zoneId + " shown");
            onAvailable(zoneId);
        }

        public static void hideBanner()
        {
            if (mShownBanner == null) return;

            Debug.Log("TapsellPlus: banner " + mShownBanner + " hidden");
            mShownBanner = null;
        }
    }
}
