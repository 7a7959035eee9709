/*
 * Acts as the central screen controller. It keeps the panels, indexed by the Panels enum, and the
 * pop-up windows. Changing panel runs as a coroutine that shows a lock overlay, closes the current
 * panel, waits until it is inactive, then opens the new one and raises OnPanelChanged with the
 * previous and new panels. On Start every panel is closed at once. Then either the menu opens, or
 * on an early play session the game starts directly. Game state and coin changes are turned into
 * panel switches and footer updates.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{
	
	#region Delegates
      public delegate void ChangePanelCallBack(Panels lastPanel , Panels currentPanel);
	  public static ChangePanelCallBack OnPanelChanged;
    #endregion
	
	private static GUIManager mInstance;
	/// <summary>
	/// The array is indexed by casting Panels to int, so its order must match the enum.
	/// </summary>
	public UIPanel[] AllPanels;
	public UICounter CoinCounter;
	public GUIBullsEyeWindow BullsEyeWindow;
	public GameObject LockOverLay;
	public UISettingWindow Setting;
	public UIHeader Header;
	public UIFooter Footer;
	public GUIBonusWindow BonusWindow;
	public UIShopWindow ShopWindow;
	public UIVideoWindow VideoWindow;
	public UiPromotionWindow PromotionWindow;
	public UICastWindow CastWindow;
	public UIRateUsWindow RateUsWindow;
	public UIAchivmentWindow AchivmentWindow;
	public UINoAdsWindow UINoAdsWindow;
	public UIDailyGiftWindow DailyGiftWindow;
	public Color MenuThemColor;
	public Color StageMenuColor;
	
	#region SelectedStage
    /// <summary>
    /// Set by OpenLevelPanel. ButtonColor reads it while the level menu is open.
    /// </summary>
    public Stage LevelMenuSelectedStage {get ; private set;}
    #endregion

    #region Static Members
    
    public static GUIManager Instance
    {
        get
        {
            return mInstance;
        }
    }

	#endregion



	#region Actions
    private void Awake()
    {
        mInstance = this;
    }

	private Color mMontlyChallengeColor;
	public void OpenPanel(Panels panel , bool instalyCloseOther = false)
	{
		      StartCoroutine(SwitchPanel(panel , instalyCloseOther));
	}
	
	public void OpenRateUs(bool isFirstTime )
	{
		RateUsWindow.OpenWindow(isFirstTime);
	}

	public void SetLogo(GameObject logo , Vector2 pos)
	{
		AllPanels[(int)Panels.Menu].GetComponent<UIMenuPanel>().GetLogo(logo , pos);
	}
	private IEnumerator SwitchPanel(Panels panel , bool instalyCloseOther = false)
	{

		SetActiveLockOverlay(true);
		// Only an active panel is closed. The loop then waits for the panel's closing to finish
		// before the next one opens.
		if(AllPanels[(int)CurrentPanel].gameObject.activeSelf)
		AllPanels[(int)CurrentPanel].Close(instalyCloseOther);
		while(AllPanels[(int)CurrentPanel].IsActive)
		{
			yield return new WaitForEndOfFrame();
		}
		ChangePanel(panel);
		// The overlay blocks input from the start of the switch until the new panel has opened.
		SetActiveLockOverlay(false);
	}

	public void SetActiveLockOverlay(bool active)
	{
		LockOverLay.SetActive(active);
	}

	public void OpenShopWindow()
	{
		ShopWindow.OpenWindow();
	}
	
	public void OpenVideoWindow()
	{
		VideoWindow.Open();
	}
	private void ChangePanel(Panels panel)
	{ 
	     // Records the panel being left, which is passed to OnPanelChanged and exposed as
	     // LastPanel.
	     LastPanel = CurrentPanel;
		 CurrentPanel = panel;
		 AllPanels[(int)panel].Open(); 

		 if(OnPanelChanged != null)
		 OnPanelChanged(LastPanel , CurrentPanel);
	      
	}

	public void OpenCastWindow()
	{
		CastWindow.Open();
	}

	public void OpenAchivment()
	{
		AchivmentWindow.Open();
	}

	public Panels LastPanel {get; private set;}
    public Panels CurrentPanel {get; private set;}
    /// <summary>
    /// Picks a color for the current panel. Menu, Game and EndLevel use the selected theme. Event
    /// uses the current event's theme. LevelMenu uses the stored stage. DailyChalenge uses the
    /// color set earlier by SetMontlyChallengeColor. Any other panel falls back to MenuThemColor.
    /// </summary>
    public Color ButtonColor
    {
        get
        {
            switch(CurrentPanel)
            {
                case Panels.Menu:
                case Panels.Game:
				case Panels.EndLevel:
					return GameManager.Instance.SelectedTheme.ThemeColor;
				case Panels.Event:
					 return EventManager.Instance.CurrentEvent.Theme.ThemOfMonth.ThemeColor;
                case Panels.LevelMenu:
                    return LevelMenuSelectedStage.StageThem.ThemeColor;
				case Panels.StageMenu:
					return StageMenuColor;
				case Panels.DailyChalenge:
					return  mMontlyChallengeColor;

            }
			return MenuThemColor;
        }
    }

	private void ChangeCoin(int worth , bool counting = true)
	{
		 Footer.ChangeCoin(worth , counting);
	}

	public Vector3 CoinPos
	{
		get
		{
		   return Footer.CoinNumber.transform.position;
		}
	}

	public Transform BounusWordPos
	{
		get
		{
			return Footer.StarButton.transform;
		}
	}
    #endregion

	private void Start()
	{
				GamePlayManager.OnGameStateChanged += OnGameStateChanged;
				Player.OnCoinChanged += OnCoinChanged;
				foreach(UIPanel uiPanel  in AllPanels)
				{
					// Closing with true closes every panel instantly before the first panel is
					// chosen.
					uiPanel.Close(true);

				}
			    // When NumberOfPlay is 1 or less, the menu is skipped: the current level is
			    // selected and play starts right away.
			    if(Player.Instance.NumberOfPlay > 1)
				ChangePanel(Panels.Menu);
				else
				{
					GameManager.Instance.SetSelectedLevel(LevelManager.Instance.CurrentLevel);
					GamePlayManager.Instance.StartTheGame(); 
				} 


				// The starting coin value is shown without the counting effect. Later changes from
				// OnCoinChanged are counted.
				ChangeCoin(Player.Instance.Coin , false);
				// The banner is only requested when more than 20 levels are unlocked and the
				// player has not bought no-ads.
				if(Player.Instance.UnlockedLevel > 20 && !Player.Instance.IsNoAds)
				AdManager.ShowStandardBanner(AdZoneType.StandardBanner , BannerType.BANNER_320x50);
	}

	private void OnDestroy()
	{
		GamePlayManager.OnGameStateChanged -= OnGameStateChanged;
		Player.OnCoinChanged -= OnCoinChanged;
	}

	private void OnGameStateChanged(StateOfGame stateOfGame)
	{
		// Initialize opens the Game panel and Complete opens EndLevel. Every other state is
		// ignored.
		switch(stateOfGame)
		{
			case StateOfGame.Initialize:
			  OpenPanel(Panels.Game);

				break;
			case StateOfGame.Complete:
			      OpenPanel(Panels.EndLevel);
				break;
		}
	}

	public void OpenBonusWindow()
	{
		BonusWindow.Open();
	}

	public void ClaimStars()
	{
		Footer.ClaimStars();
	}

	public void OpenSetting()
	{
		Setting.OpenWindow();
	}
	
	private void OnCoinChanged(int currentCoin, int lastCoin)
	{
		ChangeCoin(currentCoin , true);
	}

	public void OpenBullsEyeWindow()
	{
		BullsEyeWindow.OpenWindow();
	}

	public void OpenLevelPanel(Stage stage)
	{
		BackGroundManager.Instance.Show(stage.Background);
		// The stage is stored and its data set before the panel opens, so ButtonColor and the
		// panel see the new stage.
		LevelMenuSelectedStage = stage;
		AllPanels[(int)Panels.LevelMenu].GetComponent<UILevelPanel>().SetStageData(stage);
		OpenPanel(Panels.LevelMenu);
	}
	public void SetMontlyChallengeColor(MontlyChallenge montly)
	{
		  mMontlyChallengeColor = montly.Colors.ThemOfMonth.ThemeColor;
	}
	public void OpenDailyPanel(MontlyChallenge montly)
	{
		  AllPanels[(int)Panels.DailyChalenge].GetComponent<UIDailyChallengPanel>().SetStageData(montly);
		  OpenPanel(Panels.DailyChalenge);
	}

	public void OpenPromotionWindow(NativeBannerInfo native)
	{
		PromotionWindow.OpenWindow(native);
	}


	public void OpenNoAdsWindow()
	{
		UINoAdsWindow.Open();
	}

	public void CheckDailyGift()
	{
		if(DailyGiftManager.Instance.DailyGiftAvalable())
		DailyGiftWindow.OpenWindow();
	}
}
