/*
 * Keeps the header buttons in step with the current panel. ChangeHeader is subscribed to
 * GUIManager.OnPanelChanged in Start and decides which buttons show for the new panel. The click
 * handlers route back, exit, level, setting and achievement actions to GUIManager and GameManager.
 * IsFirstTime makes the first update skip the back button's animation and start the menu buttons
 * from hidden. The achievement alert is set from AchivmentManager on each change, raised by its
 * event and cleared when the achievement screen opens.
 */
using UnityEngine;

public class UIHeader : MonoBehaviour
{
    /// <summary>
    /// True until the first ChangeHeader call finishes.
    /// </summary>
    private bool IsFirstTime = true;
    public UIButton LevelButton;
    public GameObject Logo;
    public UIButton BackButton;
    public UIButton SettingButton;
    public UIButton ExitButton;
    public UIButton AchivmentButton;
    public GameObject AchivmentAlert;
    public UIButton NoAds;

    public void ChangeHeader(Panels last, Panels current)
    {
        // Back shows on the level, stage, game, daily and event panels; the first call switches it
        // without animation.
        BackButton.Show(current == Panels.LevelMenu || current == Panels.StageMenu|| current ==Panels.Game || current ==Panels.DailyChalenge|| current == Panels.Event, !IsFirstTime);
       
        Logo.SetActive(current== Panels.StageMenu);

        // On the first call these buttons are hidden instantly, so the animated Show calls below
        // reveal them from hidden.
        if (IsFirstTime)
        {
            SettingButton.Show(false, false);
            ExitButton.Show(false, false);
            AchivmentButton.Show(false, false);
            LevelButton.Show(false, false);

            
        }

        // The no-ads button shows only on the game panel, and only when Player.IsNoAds is true.
        NoAds.Show(Player.Instance.IsNoAds && current == Panels.Game, true);
        AchivmentAlert.SetActive(AchivmentManager.Instance.AnyAchimentAvalable());
        AchivmentButton.Show(current == Panels.Menu, true);
        LevelButton.Show(current == Panels.Menu, true);
        ExitButton.Show(current == Panels.Menu, true);
        // Settings stays visible on every panel except EndLevel.
        SettingButton.Show(current != Panels.EndLevel, true);
        
        
        IsFirstTime = false;
    }

    /// <summary>
    /// Reapplies the header for GUIManager's current panels when called outside the panel-change
    /// event.
    /// </summary>
    public void UpdatHeader()
    {
        ChangeHeader(GUIManager.Instance.LastPanel, GUIManager.Instance.CurrentPanel);
    }

    public void Setting_OClick()
    {

        GUIManager.Instance.OpenSetting();

    }

    public void Back_OnClick()
    {
		// Back goes to Menu from the game, stage, daily and event panels, and to StageMenu from
		// LevelMenu. On Menu, EndLevel or any other panel it does nothing.
		switch (GUIManager.Instance.CurrentPanel)
            {
			case Panels.Game:
                    GUIManager.Instance.OpenPanel(Panels.Menu, false);
					break;
			case Panels.StageMenu:
                    GUIManager.Instance.OpenPanel(Panels.Menu, false);
					break;
			case Panels.LevelMenu:
                    GUIManager.Instance.OpenPanel(Panels.StageMenu, false);
                    break;

			case Panels.Menu:
					break;
			case Panels.DailyChalenge:
                    GUIManager.Instance.OpenPanel(Panels.Menu, false);
                    break;

            case Panels.Event:
                    GUIManager.Instance.OpenPanel(Panels.Menu, false);
                    break;

            case Panels.EndLevel:
                break;
            default:
				break;
		}    
    }

    public void Exit_OnClick()
    {
        GameManager.Instance.Exit();
    }

    public void Levels_OnClick()
    {
        GUIManager.Instance.OpenPanel(Panels.StageMenu, false);
    }



    public void Start()
    {
        // These subscriptions are removed only in OnDestroy, so the header keeps reacting to panel
        // changes and achievements while inactive.
        GUIManager.OnPanelChanged += ChangeHeader;
        AchivmentManager.OnAchimentAvailable += OnAchimentAvailable;
    }

    private void OnDestroy()
    {
        GUIManager.OnPanelChanged -= ChangeHeader;
        AchivmentManager.OnAchimentAvailable -= OnAchimentAvailable;
    }

    private void OnAchimentAvailable(Achivment achivment)
    {
        AchivmentAlert.SetActive(true);
    }

    public void Achivment_Onclick()
    {
        GUIManager.Instance.OpenAchivment();
        AchivmentAlert.SetActive(false);
    }
}
