/*
 * Fills the monthly challenge panel from a MontlyChallenge. The first SetStageData call lazily
 * finds the child level buttons and the cup. Each call themes the GUI and the background, writes
 * progress and year, shows or hides Next and Previous, fills the cup, shows one button per
 * available level, hides the rest and refreshes the header. Next and Previous reload the panel
 * with the month whose MonthType is one above or below the shown one.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIDailyChallengPanel : UIPanel
{
    public Text Title;
    public UIButton Next;
    public UIButton Previous;
    public Text Year;
    public Text Progress;
    private UIChalengeButton[] mUILevelButtons;
    private bool mIsInit;
    private MontlyChallenge mMonth;
    private UIChallengCup mCup;

    protected override IEnumerator Closing()
    {
        yield return new WaitForSecondsRealtime(0.02f);
        gameObject.SetActive(false);
    }

    protected override IEnumerator Opening()
    {
        yield break;
    }

    public void SetStageData(MontlyChallenge month)
    {
        if (!mIsInit)
        {
            Init();
        }

        GUIManager.Instance.SetMontlyChallengeColor(month);
        BackGroundManager.Instance.Show(month.Colors.BackGroundOfMonth);
        // Progress reads as completed over available, for example 12/30.
        Progress.text = month.CompletedLevels + "/" + month.AvailableLevel.Count;
        Year.text = DailyChalengeManager.Instance.Year.ToString();
        Next.Show(month.NextAvailable, month.Colors.ThemOfMonth.ThemeColor, false);
        Previous.Show(month.PreviousAvailable, month.Colors.ThemOfMonth.ThemeColor, false);
        mMonth = month;
        Title.text = month.MonthType.Name();
        mCup.Show(month.MonthType.Name() + " " + DailyChalengeManager.Instance.Year,
            month.Colors.Cup,
            month.AvailableLevel.Count, month.CompletedLevels);

        // Buttons past AvailableLevel.Count are hidden. With 31 buttons and a 28-level month, the
        // last 3 get DontShow.
        for (int i = 0; i < mUILevelButtons.Length; i++)
        {
            if (month.AvailableLevel.Count > i)
            {
                mUILevelButtons[i].Show(month.AvailableLevel[i], month.Colors.ThemOfMonth.ThemeColor,
                    month.AvailableLevel[i].Day);
                continue;
            }

            mUILevelButtons[i].DontShow();
        }

        GUIManager.Instance.Header.UpdatHeader();
    }

    public void Next_OnClick()
    {
        // Depends on mMonth having been stored by an earlier SetStageData. Whether this button is
        // visible at all is set from month.NextAvailable.
        SetStageData(DailyChalengeManager.Instance.GetMonth(mMonth.MonthType + 1));
    }

    public void Previous_OnClick()
    {
        SetStageData(DailyChalengeManager.Instance.GetMonth(mMonth.MonthType - 1));
    }

    private void Init()
    {
        mIsInit = true;
        // Passing true includes inactive children, so buttons hidden for a shorter month are still
        // found and reused.
        mUILevelButtons = GetComponentsInChildren<UIChalengeButton>(true);
        mCup = GetComponentInChildren<UIChallengCup>(true);
    }
}
