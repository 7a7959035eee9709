/// <summary>
/// No-ads offer shown in place of an interstitial; buying takes the shop's no-ads item.
/// </summary>
public class UINoAdsWindow : UIWindow
{
    public void Buy_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        ShopManager.Instance.NoAds.Buy();
        Close();
    }
}
