/*
 * Menu card for today's daily challenge level, read live from DailyChalengeManager.Today through
 * mLevel. OnEnable hides the card if there is no manager. Otherwise it sets the level name, the
 * passed colour and the button label, and it locks the card until the player's unlocked level is
 * above 80. OnClick opens the month panel for a passed level, or selects and starts the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDailyChallengBoard : UIButton
{
    public Text TimeText;
    public GameObject StartButton;
    public GameObject LockObject;
    public Color PasedColor;
    public Color NormalColor;
    private Text mButtonText;
    public void OnClick()
    {
        if (mLevel.IsPassed)
        {
            GUIManager.Instance.OpenDailyPanel(DailyChalengeManager.Instance.CurrentMonth);
            return;
        }
                GameManager.Instance.SetSelectedLevel(mLevel);
                GamePlayManager.Instance.StartTheGame();
    }


    public void OnEnable()
    {
        if (!DailyChalengeManager.Instance)
        {
            Show(false, false);
            return;
        }

        TimeText.text = mLevel.NameOFLevel + (mLevel.IsPassed ? " تمام شد" : "");
        TimeText.color = mLevel.IsPassed ? PasedColor : NormalColor;
        if (mButtonText == null)
        {
            mButtonText = StartButton.GetComponentInChildren<Text>();
        }

        mButtonText.text = mLevel.IsPassed ? "مشاهده" : "شروع";
        // StartButton and LockObject always take opposite states around the same threshold of 80.
        StartButton.SetActive(Player.Instance.UnlockedLevel > 80);
        LockObject.SetActive(Player.Instance.UnlockedLevel <= 80);
    }

    private DailyLevel mLevel
    {
        get { return DailyChalengeManager.Instance.Today; }
    }

}
