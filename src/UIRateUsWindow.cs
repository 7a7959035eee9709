using UnityEngine.UI;

/// <summary>
/// Asks for a rating; a player who rated an older version is asked about the new one.
/// </summary>
public class UIRateUsWindow : UIWindow
{
    public Text Message;

    public void OpenWindow(bool isFirstTime)
    {
        Message.text = isFirstTime ? "از بازی لذت می برید؟ با امتیاز دادن از ما حمایت کنید" : "نسخه جدید را چطور می بینید؟ به ما امتیاز دهید";
        Open();
    }

    public void Rate_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        RateUsManager.Instance.Rate();
        Close();
    }

    public void Later_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        Close();
    }
}
