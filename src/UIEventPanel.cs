/*
 * Fills the event panel each time it opens. Opening lazily caches the child level buttons, grid,
 * cup and description text. It reads EventManager.CurrentEvent, shows the description only when it
 * is non-empty, and sets the background, progress, title and cup. It shows one button per event
 * level and hides the rest, then sizes LevelFrame to fit the rows of active buttons. Update
 * refreshes the remaining-time text every frame from mEvent, which Opening sets.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIEventPanel : UIPanel {
    public Text Title;
    public Text Progress;
    public Text Time;
    public RectTransform LevelFrame;
    public GameObject DescriptionField;
    private Text mDescriptionText;

    private UIChalengeButton[] mUILevelButtons;
    private bool mIsInit;
    private GridLayoutGroup mGridLayout;
    private EventGame mEvent;
    private UIChallengCup mCup;
   

    protected override IEnumerator Closing()
    {
        yield return new WaitForSecondsRealtime(0.02f);
        gameObject.SetActive(false);
    }

    protected override IEnumerator Opening()
    {
        if (!mIsInit) {
            Init();
        }

        mEvent = EventManager.Instance.CurrentEvent;
        // An empty description hides the whole field.
        DescriptionField.SetActive(mEvent.Desciprtion.Length > 0);
        mDescriptionText.text = mEvent.Desciprtion;
        BackGroundManager.Instance.Show(mEvent.Theme.BackGroundOfMonth);
        Progress.text = mEvent.CompleteLevels + "/" + mEvent.EventLevels.Count;
        EventManager.Instance.CheckForEvent();
        Title.text = mEvent.EvenName;
        mCup.Show(mEvent.EvenName,
            mEvent.Theme.Cup,
            mEvent.EventLevels.Count, mEvent.CompleteLevels);

        for (int i = 0; i < mUILevelButtons.Length; i++)
        {
            if (mEvent.EventLevels.Count > i)
            {
                mUILevelButtons[i].Show(mEvent.EventLevels[i], mEvent.Theme.ThemOfMonth.ThemeColor,
                    mEvent.EventLevels[i].LevelNumber);
                continue;
            }

            mUILevelButtons[i].DontShow();
        }


        // Counts the buttons left active by the loop above, so the frame height follows the number
        // of shown levels.
        int activeButtonsCount = mUILevelButtons.Where(x => x.gameObject.activeSelf).ToList().Count;
        // Integer ceiling of count / 7 at seven buttons per row: 15 buttons give 2 + 1 = 3 rows,
        // and 14 give exactly 2.
        int rowCount = (activeButtonsCount % 7 > 0 ? 1 : 0) + activeButtonsCount / 7;
        // Height is rows times (cell height + vertical spacing) plus top and bottom padding. With
        // cell 100, spacing 10, padding 20 and 20, and 3 rows, the height is 3*110 + 40 = 370.
        LevelFrame.sizeDelta = new Vector2(LevelFrame.sizeDelta.x,rowCount * (mGridLayout.cellSize.y + mGridLayout.spacing.y) + mGridLayout.padding.top  + mGridLayout.padding.bottom);
        yield break;
    }

    private void Init()
    {
        mIsInit = true;
        mUILevelButtons = GetComponentsInChildren<UIChalengeButton>(true);
        mGridLayout = GetComponentInChildren<GridLayoutGroup>(true);
        mCup = GetComponentInChildren<UIChallengCup>(true);
        mDescriptionText = DescriptionField.GetComponentInChildren<Text>(true);
    }

    private void Update()
    {
        // mEvent is assigned in Opening, so Update relies on the panel having opened first.
        var remeiningTime = mEvent.RemeiningTime();
        switch (mEvent.CurrentState)
        {
            case EventGame.State.InProgress:
                // More than one day shows whole truncated days; otherwise the remaining seconds
                // are formatted by MathHelper.
                Time.text = remeiningTime.TotalDays > 1
                    ? (int)remeiningTime.TotalDays + " روز"
                    : MathHelper.GetTimeStringWithoutTicks((float) remeiningTime.TotalSeconds);
                break;
            case EventGame.State.EndSoon:
                Time.text = "تمام شد";
                break;
            default:
                Time.text = "-------";
                break;
        }
    }
}
