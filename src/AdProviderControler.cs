/*
 * Abstract base for each ad network controller: a scene component that carries its platform and
 * provider type and must implement Init, ad requests, banners and video showing.
 */
using System;


using UnityEngine;

using Random = UnityEngine.Random;


public abstract class AdProviderControler : MonoBehaviour
{
    public AdPlatform Platform;
    public AdProviders ProviderType;

    public abstract void Init();

    public abstract void RequestAd(AdZoneType type);

    public abstract void ShowNativeBanner(AdZoneType type);
    public abstract void HideStandardBanner(AdZoneType type);
    public abstract void ShowStandardBanner(BannerType BannerType, AdZoneType type);
    public abstract void ShowVideo(AdZoneType type);
}
