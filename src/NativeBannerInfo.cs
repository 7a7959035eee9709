/*
 * Serializable data for one native banner: text, images, provider, zone and click behaviour.
 * Controllers build it from an SDK result, or it is assigned in the inspector, and then it is
 * handed to AdManager.SetNativeBanner.
 */
using System;


using UnityEngine;

[Serializable]
public class NativeBannerInfo
{
    public AdProviders AdProvider;
    public AdZoneType ZoneType;
    public string Title;
    public string Description;
    public string CallToActionText;
    public Texture2D PortraitBannerImage;
    public Texture2D LandscapeBannerImage;
    public Texture2D IconImage;
    public string URL = "bazaar://details?id=com.elrobex.pixy";

    Action mNativeClickAction;

    public NativeBannerInfo(AdProviders provider, AdZoneType zoneType, string title, string description, string callToActionText, Texture2D portraitBannerImage, Texture2D landscapeBannerImage, Texture2D iconImage, Action nativeClickAction)
    {
        AdProvider = provider;
        ZoneType = zoneType;
        Title = title;
        Description = description;
        CallToActionText = callToActionText;
        PortraitBannerImage = portraitBannerImage;
        LandscapeBannerImage = landscapeBannerImage;
        IconImage = iconImage;
        this.mNativeClickAction = nativeClickAction;
    }

    /// <summary>
    /// RikaAd banners open URL, which the constructor never sets, so the field default stays. Other
    /// providers run the stored click action if one was given. In either case the banner is then
    /// removed through AdManager.DeleteNativeBanner.
    /// </summary>
    public void Native_OnClick()
    {
        if (AdProvider == AdProviders.RikaAd)
        {
            Application.OpenURL(URL);
        }
        else if (mNativeClickAction != null) mNativeClickAction();

        AdManager.DeleteNativeBanner(this);
    }
}
