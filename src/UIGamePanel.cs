/*
 * Runs the in-game screen. Opening picks a background for the selected level, reveals the puzzle,
 * perk buttons, shuffle button and letters one after another, and may start a tutorial. Closing
 * saves progress and hides them again before deactivating the panel. One native-banner slot,
 * mLastNativeInfo, is shared by the opening and closing steps and the AdManager event handlers.
 * Update watches how long the player has gone without finding a word and then highlights one
 * unlocked perk button. Other scripts reach the panel through the static Instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UIGamePanel : UIPanel
{
    /// <summary>
    /// Set in Awake, so Instance is only valid after this panel's Awake has run; a second panel
    /// would overwrite it.
    /// </summary>
    private static UIGamePanel mInstance;
    public Text StageName;
    public Text LevelNumber;
    public UICurrentWord CurrentWord;
    public GUICrossPuzzle CrossPuzzleManager;
    public GUILetterManager LetterControler;
    public GUIPerkButton Hint;
    public GUIPerkButton FireWork;
    public GUIPerkButton BullsEye;
    public UIButton ShuffleButton;
    public UiPromotion PromotionButton;
    public UIButton TitleBar;


    /// <summary>
    /// The banner currently shown on PromotionButton, or null. The event handlers compare against
    /// it and Closing clears it.
    /// </summary>
    private NativeBannerInfo mLastNativeInfo;
    /// <summary>
    /// Time.time of the last BoldPerks call; it starts at 0.
    /// </summary>
    private float mLastHintTime; 
    public static UIGamePanel Instance => mInstance;


    private void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// Any type other than FireWork or Hint falls through to BullsEye.
    /// </summary>
    public GUIPerkButton GetPerkButton(PerksType type) {
        switch (type)
        {
            case PerksType.FireWork:
                return FireWork;
            case PerksType.Hint:
                return Hint;
            default:
                return BullsEye;
        }
    }

    protected override IEnumerator Opening()
    {
        // Hides the title bar without animation so the animated Show below starts from hidden.
        TitleBar.Show(false,false);

        // A banner is requested only once the player has unlocked more than 30 levels; it may
        // arrive later through OnNativeAvailable.
        if (Player.Instance.UnlockedLevel > 30)
        {
            AdManager.RequestNativeBanner(AdZoneType.GameNativeBanner);
        }
        SoundManager.Instance.PlayIntro();

        Level level = GameManager.Instance.SelectedLevel;

        // The background source depends on level type: Normal uses its stage, Daily the month's
        // colors and Event the current event theme. Other types keep the current background.
        switch (level.TypeOfLevel)
        {
            case LevelType.Normal:
                CrossLevel crossLevel = level as CrossLevel;
                BackGroundManager.Instance.Show(crossLevel.Stage.Background);

                break;
            case LevelType.Daily:
                DailyLevel dailyLevel = level as DailyLevel;
                BackGroundManager.Instance.Show(DailyChalengeManager.Instance.GetMonth(dailyLevel.TypeOfMonth).Colors.BackGroundOfMonth);
                break;
            case LevelType.Event:
                BackGroundManager.Instance.Show(EventManager.Instance.CurrentEvent.Theme.BackGroundOfMonth);
                break;
            default:
                break;
        }

        LevelNumber.text = level.NameOFLevel;
        CurrentWord.SetBasicsAndColor(GameManager.Instance.SelectedTheme);
        CrossPuzzleManager.Show(true);
        TitleBar.Show(true, true);
        // Realtime waits keep the staggered reveal running even when Time.timeScale is 0; each
        // 0.01 s step spaces the perk buttons apart.
        yield return new WaitForSecondsRealtime(0.01f);  
        Hint.SetEanble();
        yield return new WaitForSecondsRealtime(0.01f);
        FireWork.SetEanble();
        yield return new WaitForSecondsRealtime(0.01f);
        BullsEye.SetEanble();
        yield return new WaitForSecondsRealtime(0.01f);

        ShuffleButton.Show(true,true);
        yield return new WaitForSecondsRealtime(0.13f);
        LetterControler.Show(true);
        // Only a banner that is already loaded is shown here; otherwise OnNativeAvailable can
        // enable one later while the panel is active.
        if (AdManager.NativeBannerAvailable(AdZoneType.GameNativeBanner))
        {
            mLastNativeInfo = AdManager.GetNativeBanner(AdZoneType.GameNativeBanner);
            PromotionButton.Enable(mLastNativeInfo, true);
            yield return new WaitForSecondsRealtime(0.13f);
        }
        yield return new WaitForSecondsRealtime(0.5f);


       
        // Tutorials start only on Normal levels numbered 1, 6, 26 and 61, after the whole reveal
        // has finished.
        switch (level.TypeOfLevel)
        {
            case LevelType.Normal:
                if (level.LevelNumber == 1)
                {
                    TutorialManager.Instance.StartATutorial(Tutorials.ElmTut);
                }
                if (level.LevelNumber == 6)
                {
                    TutorialManager.Instance.StartATutorial(Tutorials.HintTut);
                }
                if (level.LevelNumber == 26)
                {
                    TutorialManager.Instance.StartATutorial(Tutorials.BullsEyeTut);
                }
                if (level.LevelNumber == 61)
                {
                    TutorialManager.Instance.StartATutorial(Tutorials.FireWorkTut);
                }
                    break;
            default:
                break;
        }
    }

    protected override IEnumerator Closing()
    {
        // Cells and data are saved first, before any of the timed waits below.
        CrossPuzzleManager.SaveCells();
        DataStore.Instance.SaveDatas();
       
        // A completed level gets win stars and the end sound, plus 1.2 s for them to play before
        // the hiding begins.
        if (GamePlayManager.Instance.GameState == StateOfGame.Complete)
        {
            FxManager.Instance.GenerateWinStars();
            SoundManager.Instance.PlayEndLevel();
            yield return new WaitForSecondsRealtime(1.2f);
        }
       
        CrossPuzzleManager.Show(false);
        yield return new WaitForSecondsRealtime(0.20f);
        LetterControler.Show(false);
        yield return new WaitForSecondsRealtime(0.03f);
        Hint.Show(false, true);
        yield return new WaitForSecondsRealtime(0.03f);
        FireWork.Show(false, true);
        yield return new WaitForSecondsRealtime(0.03f);
        // The promotion button is hidden only if a banner was shown. The slot is cleared so a
        // later opening or OnNativeAvailable can fill it again.
        if (mLastNativeInfo != null)
        {
            PromotionButton.Disable(null, true);
            mLastNativeInfo = null;
            yield return new WaitForSecondsRealtime(0.30f);
        }
        BullsEye.Show(false,true);
        yield return new WaitForSecondsRealtime(0.05f);
        ShuffleButton.Show(false,true);
        yield return new WaitForSecondsRealtime(0.05f);
        TitleBar.Show(false, true);
        yield return new WaitForSecondsRealtime(0.30f);
        // Deactivating last lets every hide animation finish; while the panel is inactive,
        // OnNativeAvailable ignores new banners.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The handlers stay until the panel is destroyed, so they are called even while the panel is
    /// inactive.
    /// </summary>
    void Start()
    {
        AdManager.OnNativeAvailable += OnNativeAvailable;
        AdManager.OnNativeDeleted += OnNativeDeleted;
    }

    void OnDestroy()
    {
        AdManager.OnNativeAvailable -= OnNativeAvailable;
        AdManager.OnNativeDeleted -= OnNativeDeleted;
    }

    /// <summary>
    /// Reacts only when the deleted banner is the one on the button; the hide is animated only
    /// while the panel is active.
    /// </summary>
    private void OnNativeDeleted(NativeBannerInfo info)
    {
        if(mLastNativeInfo == info)
        {
            PromotionButton.Disable(info,gameObject.activeSelf);
            mLastNativeInfo=null;
        }
    }

    /// <summary>
    /// Ignores the event while the panel is inactive or a banner is already shown. Otherwise it
    /// fetches the zone's banner from AdManager rather than using info.
    /// </summary>
    private void OnNativeAvailable(NativeBannerInfo info)
    {
        if (!gameObject.activeSelf)
            return;
        if (mLastNativeInfo == null)
        {
            mLastNativeInfo = AdManager.GetNativeBanner(AdZoneType.GameNativeBanner);
            PromotionButton.Enable(mLastNativeInfo,true);
        }
    }

    void Update()
    {
        // Fires once 40 s have passed since the last found word and 15 s since the last highlight,
        // so a stalled player sees a highlight about every 15 s. Both checks use scaled Time.time.
        if(Time.time - GamePlayManager.Instance.lastWordFindedTime > 40 && Time.time - mLastHintTime>15)
        {
            BoldPerks();
        }

        
    }

    /// <summary>
    /// Picks one unlocked perk at random. If all three are locked nothing is highlighted, but
    /// mLastHintTime is still reset.
    /// </summary>
    private void BoldPerks()
    {
        Debug.Log("Bold Some");
        mLastHintTime = Time.time;
        List<GUIPerkButton> buttons = new List<GUIPerkButton>();
        if(!PerkManager.Instance.GetPerkWithType(PerksType.Hint).IsLock)
        {
            buttons.Add(Hint);
        }
        if (!PerkManager.Instance.GetPerkWithType(PerksType.BullsEye).IsLock)
        {
            buttons.Add(BullsEye);
        }
        if (!PerkManager.Instance.GetPerkWithType(PerksType.FireWork).IsLock)
        {
            buttons.Add(FireWork);
        }

        if (buttons.Count > 0)
        {
            // Random.Range with ints excludes the upper bound, so the index runs from 0 to
            // Count-1; with two unlocked perks it is 0 or 1.
            buttons[UnityEngine.Random.Range(0,buttons.Count)].BoldIt();
        }

    }
}
