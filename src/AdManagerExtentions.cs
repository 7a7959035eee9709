/*
 * Holds the static ad configuration (per-provider zone IDs, app keys and a provider priority
 * order) and extension methods that translate between zone types, zone ID strings and provider
 * keys. Provider controllers call ZoneID to request or show ads, and AdType to map a zone ID from
 * an SDK callback back to a zone type.
 */
using GameAnalyticsSDK;
using System.Collections.Generic;


using System.Linq;

using UnityEngine;


using Ad = TapsellSDK.TapsellAd;

public static class AdManagerExtentions
{
    public static string AdsSDKKey = "YOUR_ADS_SDK_KEY";

    /// <summary>
    /// Lookups in this table throw KeyNotFoundException for a provider or zone type with no entry;
    /// RikaAd, for example, has none.
    /// </summary>
    public static Dictionary<AdProviders, Dictionary<AdZoneType, string>> ZoneIDs = new Dictionary<AdProviders, Dictionary<AdZoneType, string>>
    {
        {AdProviders.Tapsell,new Dictionary<AdZoneType, string>()
        {
        {AdZoneType.FreeCoin, "YOUR_FREE_COIN_ZONE_ID"},
        {AdZoneType.Interstitial, "YOUR_INTERSTITIAL_ZONE_ID"},
        {AdZoneType.StandardBanner,"YOUR_STANDARD_BANNER_ZONE_ID"},
        {AdZoneType.GameNativeBanner,"YOUR_GAME_NATIVE_BANNER_ZONE_ID"},
        {AdZoneType.MenuNativeBanner,"YOUR_MENU_NATIVE_BANNER_ZONE_ID"}
        }},
        {AdProviders.TapsellPlus, new Dictionary<AdZoneType, string>()
        {
        {AdZoneType.FreeCoin, "YOUR_FREE_COIN_ZONE_ID"},
        {AdZoneType.Interstitial, "YOUR_INTERSTITIAL_ZONE_ID"},
        {AdZoneType.StandardBanner,"YOUR_STANDARD_BANNER_ZONE_ID"},
        {AdZoneType.GameNativeBanner,"YOUR_GAME_NATIVE_BANNER_ZONE_ID"},
        {AdZoneType.MenuNativeBanner,"YOUR_MENU_NATIVE_BANNER_ZONE_ID"}
        }}
    };

    static Dictionary<AdProviders, string> mKeys = new Dictionary<AdProviders, string>
    {
        {AdProviders.Tapsell,"YOUR_TAPSELL_APP_KEY" },
        {AdProviders.TapsellPlus, "YOUR_TAPSELL_APP_KEY"}
    };
    public static AdProviders[] ProviderOrder =
    {
        AdProviders.TapsellPlus,AdProviders.RikaAd,AdProviders.Tapsell
    };
    public static string ZoneID(this AdZoneType type, AdProviders provider)
    {
        return ZoneIDs[provider][type];
    }

    public static bool IsRewarded(this AdZoneType type)
    {
        switch (type)
        {
            case AdZoneType.FreeCoin:
            case AdZoneType.StandardReward:
            case AdZoneType.GameReward:
            case AdZoneType.GameStartReward:
            case AdZoneType.MenuReward:
                return true;
        }

        return false;
    }
    /// <summary>
    /// A linear scan does the reverse lookup. An ID that matches several zone types yields the
    /// first in enumeration order, and an ID that matches none throws InvalidOperationException.
    /// </summary>
    public static AdZoneType AdType(this string zoneId, AdProviders provider)
    {
        return ZoneIDs[provider].First(y => { return y.Value == zoneId; }).Key;
    }

    public static string Key(this AdProviders provider)
    {
        return mKeys[provider];
    }

    /// <summary>
    /// Returns true only when nextProvider comes before currentProvider in ProviderOrder. For
    /// example, current Tapsell with next TapsellPlus gives true, the reverse gives false, and
    /// equal or unlisted providers give false.
    /// </summary>
    public static bool CompairProrty(AdProviders currentProvider, AdProviders nextProvider)
    {
        foreach (var item in ProviderOrder)
        {
            if (item == currentProvider) return false;
            if (item == nextProvider) return true;
        }

        return false;
    }
}
