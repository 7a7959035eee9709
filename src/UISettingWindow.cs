using UnityEngine.UI;

/// <summary>
/// Settings: music and sound switches and the graphic quality, which steps High, Medium, low and
/// round again.
/// </summary>
public class UISettingWindow : UIWindow
{
    public Text MusicText;
    public Text SoundText;
    public Text QualityText;

    /// <summary>
    /// Indexed by GraphicQuality: High, Medium, low.
    /// </summary>
    private static readonly string[] mQualityNames = { "بالا", "متوسط", "پایین" };

    public void OpenWindow()
    {
        Open();
        Refresh();
    }

    public void Music_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        Setting.Instance.ChangeMusic(!Setting.Instance.Music);
        Refresh();
    }

    public void Sound_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        Setting.Instance.ChangeSound(!Setting.Instance.Sound);
        Refresh();
    }

    public void Quality_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        var quality = ResolutionManager.CurrenGraphicQuality;
        ResolutionManager.SetGraphic(quality == GraphicQuality.low ? GraphicQuality.High : quality + 1, true);
        Refresh();
    }

    private void Refresh()
    {
        MusicText.text = "موسیقی " + (Setting.Instance.Music ? "روشن" : "خاموش");
        SoundText.text = "صدا " + (Setting.Instance.Sound ? "روشن" : "خاموش");
        QualityText.text = "کیفیت " + mQualityNames[(int)ResolutionManager.CurrenGraphicQuality];
    }
}
