/*
 * Puts the tutorial pointer over the hint perk button. Tapping it presses that button for the
 * player and finishes the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class HitTutorial : Tutorial
{
    public GameObject Pointer;

    protected override void Active()
    {
        Pointer.transform.position = UIGamePanel.Instance.GetPerkButton(PerksType.Hint).transform.position;
    }

    public void Hint_OnClick()
    {
        UIGamePanel.Instance.GetPerkButton(PerksType.Hint).On_Click();
        FinishTutorial();
    }
}
