/*
 * Footer holding the star button, coin counter, market button and promotion button. Start requests
 * the menu native banner and subscribes to the ad and panel-change events, which OnDestroy
 * removes. The promotion shows a native banner only on the Menu panel. Every panel change hides it
 * and re-enables it there if a banner is available. Each change also shows the market button and
 * shows the star button only on the Game and EndLevel panels.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class UIFooter : MonoBehaviour
{
    public GUIStarButton StarButton;
    public UICounter CoinNumber;
    public UIButton MarketButton;
    public UiPromotion PromotionButton;
    private bool mIsFirstTime = true;
    public void ChangeCoin(int worth, bool counting = true)
    {
        CoinNumber.Change(worth,counting);
    }

    private void Start()
    {
        AdManager.RequestNativeBanner(AdZoneType.MenuNativeBanner);
        AdManager.OnNativeDeleted += OnNativeDeleted;
        AdManager.OnNativeAvailable += OnNativeAvailable;
        GUIManager.OnPanelChanged += OnPanelChanged;
    }

    private void OnDestroy()
    {
        AdManager.OnNativeDeleted -= OnNativeDeleted;
        AdManager.OnNativeAvailable -= OnNativeAvailable;
        GUIManager.OnPanelChanged -= OnPanelChanged;
    }

    private void OnNativeAvailable(NativeBannerInfo info)
    {
        // A banner that arrives while another panel is open is ignored here; the next change to
        // Menu picks it up through NativeBannerAvailable.
        if (GUIManager.Instance.CurrentPanel != Panels.Menu)
        {
            return;
        }
        PromotionButton.Enable(AdManager.GetNativeBanner(AdZoneType.MenuNativeBanner), true);
    }

    private void OnNativeDeleted(NativeBannerInfo info)
    {
        PromotionButton.Disable(info, true);
    }

    private void OnPanelChanged(Panels lastPanel, Panels currentPanel)
    {
        if (mIsFirstTime)
        {
            // On the first panel change the market button is hidden without animation, so the
            // animated Show below starts from hidden.
            MarketButton.Show(false,false);
        }

        PromotionButton.Show(false,false);
        if (Panels.Menu == currentPanel && AdManager.NativeBannerAvailable(AdZoneType.MenuNativeBanner))
        {
            PromotionButton.Enable(AdManager.GetNativeBanner(AdZoneType.MenuNativeBanner), true);
        }
        MarketButton.Show(true,true);

        // The star button is visible only during play and on the end-of-level panel, and it
        // animates on each change.
        ShowStarButton((currentPanel == Panels.Game || currentPanel == Panels.EndLevel), true);
        mIsFirstTime = false;
        
    }

    public void ShowStarButton(bool show, bool withAnim)
    {
        StarButton.Show(show, withAnim);
    }

    public void ClaimStars()
    {
        StarButton.Claim();
    }

    public void Shop_OnClick()
    {
        GUIManager.Instance.OpenShopWindow();
    }
}
