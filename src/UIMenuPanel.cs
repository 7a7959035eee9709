using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Home panel: the menu scenery, the login logo handed over by UIManager and the play button for
/// the current level.
/// </summary>
public class UIMenuPanel : UIPanel
{
    public Text PlayText;

    /// <summary>
    /// The logo keeps the local position it had on the login screen.
    /// </summary>
    public void GetLogo(GameObject logo, Vector2 pos)
    {
        logo.transform.SetParent(transform, false);
        logo.transform.localPosition = pos;
    }

    protected override IEnumerator Opening()
    {
        BackGroundManager.Instance.ShowMenu();
        PlayText.text = LevelManager.Instance.CurrentLevel.NameOFLevel;
        GUIManager.Instance.CheckDailyGift();
        yield break;
    }

    public void Play_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        GameManager.Instance.SetSelectedLevel(LevelManager.Instance.CurrentLevel);
        GamePlayManager.Instance.StartTheGame();
    }
}
