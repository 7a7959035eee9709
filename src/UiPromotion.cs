using UnityEngine.UI;

/// <summary>
/// Promotion button showing a native banner's title; tapping it opens the promotion window.
/// </summary>
public class UiPromotion : UIButton
{
    public Text Title;

    private NativeBannerInfo mNative;

    public void Enable(NativeBannerInfo native, bool withAnimation)
    {
        mNative = native;
        Title.text = native.Title;
        Show(true, withAnimation);
    }

    /// <summary>
    /// Null hides whatever is shown; another banner than the shown one leaves it in place.
    /// </summary>
    public void Disable(NativeBannerInfo native, bool withAnimation)
    {
        if (native != null && native != mNative)
        {
            return;
        }
        Show(false, withAnimation);
    }

    public void Promotion_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        GUIManager.Instance.OpenPromotionWindow(mNative);
    }
}
