using UnityEngine.UI;

/// <summary>
/// Shows a native banner; its action button hands the click to the banner, which consumes it.
/// </summary>
public class UiPromotionWindow : UIWindow
{
    public Text Title;
    public Text Description;
    public Text CallToAction;
    public RawImage Banner;

    private NativeBannerInfo mNative;

    public void OpenWindow(NativeBannerInfo native)
    {
        mNative = native;
        Title.text = native.Title;
        Description.text = native.Description;
        CallToAction.text = native.CallToActionText;
        Banner.texture = native.LandscapeBannerImage;
        Open();
    }

    public void Action_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        mNative.Native_OnClick();
        Close();
    }
}
