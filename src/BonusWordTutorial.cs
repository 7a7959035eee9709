/*
 * Points at the bonus-word button; a tap opens the bonus window and then ends the tutorial.
 */
using UnityEngine;

public class BonusWordTutorial : Tutorial
{
    public GameObject Pointer;

    protected override void Active()
    {
        Pointer.transform.position = GUIManager.Instance.BounusWordPos.position;
    }

    public void BonusWord_OnClick()
    {
        GUIManager.Instance.OpenBonusWindow();
        FinishTutorial();
    }
}
