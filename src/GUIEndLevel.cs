/*
 * Runs the end-of-level panel: Opening resets it, then shows the title, the progress bar for
 * normal levels or the cup for daily and event levels, the stars and the count, with short
 * unscaled pauses between steps. ShowButton labels and shows the next button by level type, and
 * NextLevel_OnClick acts on one tap per opening, completing daily or event levels and moving on,
 * or for normal levels claiming a pending gift or calling Next. The daily, event and Next routes
 * call ShowVideo and then save data.
 */
using System.Collections;
using UnityEngine;

public class GUIEndLevel : UIPanel
{
    public UIButton NextLevelBut;
    public GUIProgressBar ProgressBar;
    public UIDynamicText LevelComplete;
    public UIDynamicText NextLevel;
    public UIChallengCup Cup;

    /// <summary>
    /// Guards against repeat taps; set after every handled tap and cleared only in Initialize at
    /// the next opening, so after a gift claim the button stays inert until then.
    /// </summary>
    private bool mButtonClicked;
    private bool mNoAdsShown;
    /// <summary>
    /// Neither ad field is reset per opening, so the interstitial count runs across levels for the
    /// panel's lifetime.
    /// </summary>
    private int mInterstitisalShowned;

    public void NextLevel_OnClick()
    {
        if(mButtonClicked == true)
        {
            return;
        }
        var level = GameManager.Instance.SelectedLevel;

        switch (level.TypeOfLevel)
        {
            case LevelType.Daily:
                var dailyLevel = (DailyLevel)level;
                dailyLevel.Complete();
                GUIManager.Instance.OpenDailyPanel(DailyChalengeManager.Instance.GetMonth(dailyLevel.TypeOfMonth));
                ShowVideo();
                DataStore.Instance.SaveDatas();
                break;
            case LevelType.Event:
                var eventLevel = (EventLevel)level;
                eventLevel.Complete();
                // CheckForEvent runs after Complete, and IsComplete is read after it to choose
                // between the event panel and starting the next event level.
                EventManager.Instance.CheckForEvent();
                if (EventManager.Instance.CurrentEvent.IsComplete)
                {
                    GUIManager.Instance.OpenPanel(Panels.Event, false);
                }
                else
                {
                    GameManager.Instance.SetSelectedLevel(EventManager.Instance.NextLevel());
                    GamePlayManager.Instance.StartTheGame();
                }
                ShowVideo();
                DataStore.Instance.SaveDatas();
                break;
            case LevelType.Normal:
            default:
                {
                    // With a gift pending, the tap claims it instead of advancing; Next is not
                    // called here.
                    if (ProgressBar.IsGiftAvalable)
                    {
                        ProgressBar.CLaim();
                    }
                    else
                    {
                        Next();
                    }
                    break;
                }
        }
        mButtonClicked = true;
    }

    public void Next()
    {
        // Read before UnlockNextLevel, so the max-level test does not depend on the unlock.
        bool isMaxLevel = Player.Instance.IsMaxLevel;
        LevelManager.Instance.UnlockNextLevel();

        if (isMaxLevel)
        {
            GUIManager.Instance.OpenPanel(Panels.StageMenu, false);
            UIManager.Instance.CreateDialogBox(DialogType.Dialog, "شما به آخرین مرحله بازی رسیده اید تا آپدیت بعدی بازی صبور باشد!!!", null, null);
        }
        else
        {
            GameManager.Instance.SetSelectedLevel(LevelManager.Instance.CurrentLevel);
            GamePlayManager.Instance.StartTheGame();
        }

        // Read after the branch: the new level when one started, otherwise still the finished one.
        Level level = GameManager.Instance.SelectedLevel;

        if (level.TypeOfLevel == LevelType.Normal)
        {
            // Rate-us check on every 17th normal level number, such as 17, 34 or 51; level 0 is
            // skipped though 0 % 17 is 0.
            if (level.LevelNumber != 0 && level.LevelNumber % 17 == 0)
            {
                RateUsManager.Instance.CheckRateUs();
            }
        }

        ShowVideo();
        DataStore.Instance.SaveDatas();
    }

    private void ShowVideo()
    {
        // Nothing happens unless an interstitial is available and the player lacks no-ads.
        if (AdManager.AdVideoAvailable(AdZoneType.Interstitial) && !Player.Instance.IsNoAds)
        {
            // After four interstitials, the fifth eligible call opens the no-ads window instead
            // and leaves the count at 4; every later call shows an ad, since mNoAdsShown stays
            // true.
            if (mInterstitisalShowned >= 4 && !mNoAdsShown)
            {
                GUIManager.Instance.OpenNoAdsWindow();
                mNoAdsShown = true;
            }
            else
            {
                AdManager.ShowAdd(AdZoneType.Interstitial, null, null);
                mInterstitisalShowned++;
            }
        }
    }

    private void Initialize()
    {
        // Clears the tap guard and hides the button, progress bar and cup before each opening.
        mButtonClicked = false;
        LevelComplete.Change(string.Empty, false);
        NextLevelBut.Show(false, false);
        ProgressBar.gameObject.SetActive(false);
        Cup.gameObject.SetActive(false);
    }

    protected override IEnumerator Opening()
    {
        Initialize();
        var currentLevel = GameManager.Instance.SelectedLevel;

        // Interstitials are preloaded only once more than 30 levels are unlocked and no-ads is not
        // owned.
        if (Player.Instance.UnlockedLevel > 30 && !Player.Instance.IsNoAds)
        {
            AdManager.PrepareAdd(AdZoneType.Interstitial);
        }
        yield return new WaitForSecondsRealtime(0.3f);

        SoundManager.Instance.PlayProgressNumberChange();

        var levelName = currentLevel.NameOFLevel;

        if (currentLevel.TypeOfLevel == LevelType.Daily)
        {
            levelName = ((DailyLevel)currentLevel).DayName;
        }

        LevelComplete.Change($" {levelName} تمام شد", true);
        yield return new WaitForSecondsRealtime(0.3f);

        if (currentLevel.TypeOfLevel == LevelType.Normal)
        {
            SoundManager.Instance.PlayProgressNumberChange();
            ProgressBar.Show(this);
            yield return new WaitForSecondsRealtime(0.5f);
        }
        else if (currentLevel.TypeOfLevel == LevelType.Daily)
        {
            SoundManager.Instance.PlayProgressNumberChange();
            DailyLevel daily = (DailyLevel)currentLevel;
            MontlyChallenge month = DailyChalengeManager.Instance.GetMonth(daily.TypeOfMonth);
            Cup.Show(month.MonthType.Name() + " " + DailyChalengeManager.Instance.Year, month.Colors.Cup, month.AvailableLevel.Count, month.CompletedLevels);
            yield return new WaitForSecondsRealtime(0.5f);
        }
        else if (currentLevel.TypeOfLevel == LevelType.Event)
        {
            SoundManager.Instance.PlayProgressNumberChange();
            EventLevel eventLevel = (EventLevel)currentLevel;
            Cup.Show(eventLevel.NameOFLevel + " " , EventManager.Instance.CurrentEvent.Theme.Cup, EventManager.Instance.CurrentEvent.EventLevels.Count, EventManager.Instance.CurrentEvent.CompleteLevels);
            EventManager.Instance.CheckForEvent();
            yield return new WaitForSecondsRealtime(0.5f);
        }

        GUIManager.Instance.ClaimStars();
        // The wait grows with bonus words: 3 words give 0.7 + 0.3 = 1.0 s, and none skip it.
        yield return new WaitForSecondsRealtime(GamePlayManager.Instance.AvailableBonusWords.Count > 0 ? (0.7f + 0.1f * GamePlayManager.Instance.AvailableBonusWords.Count) : 0f);

        if (currentLevel.TypeOfLevel == LevelType.Normal)
        {
            ProgressBar.Count();
        }
        else if (currentLevel.TypeOfLevel == LevelType.Daily || currentLevel.TypeOfLevel == LevelType.Event)
        {
            Cup.Count();
        }
    }

    /// <summary>
    /// asClaim only changes the label for normal levels below the max level.
    /// </summary>
    public void ShowButton(bool asClaim)
    {
        SoundManager.Instance.PlayShowNext();
        NextLevelBut.Show(true, true);
        FxManager.Instance.Genrate(FxManager.Instance.NextEffect, NextLevelBut.transform.position);
        switch (GameManager.Instance.SelectedLevel.TypeOfLevel)
        {
            case LevelType.Normal:
                if (Player.Instance.IsMaxLevel)
                {
                    NextLevel.Change($"مشاهده مراحل", true);
                    break;
                }
                else
                {
                    // Shows the current level number plus one from LevelManager, unless a claim is
                    // pending.
                    NextLevel.Change(asClaim ? $"دریافت" : $"مرحله {LevelManager.Instance.CurrentLevel.LevelNumber + 1}", true);
                    break;
                }
            case LevelType.Daily:
                NextLevel.Change($"مشاهده تقویم", true);
                break;
            case LevelType.Event:
                // The level just played is marked complete only on the tap, so it counts here.
                if (EventManager.Instance.CurrentEvent.CompleteLevels + 1 >= EventManager.Instance.CurrentEvent.EventLevels.Count)
                {
                    NextLevel.Change($"مشاهده مراحل", true);
                }
                else
                {
                    NextLevel.Change($"مرحله بعد", true);
                }
                break;
            default:
                break;
        }
    }

    protected override IEnumerator Closing()
    {
        yield return new WaitForSecondsRealtime(0.02f);
        gameObject.SetActive(false);
    }
}
