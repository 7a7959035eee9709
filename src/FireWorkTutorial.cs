/*
 * Puts the tutorial pointer over the firework perk button. Tapping it presses that button for the
 * player and finishes the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireWorkTutorial : Tutorial
{
    public GameObject Pointer;

    protected override void Active()
    {
        Pointer.transform.position = UIGamePanel.Instance.GetPerkButton(PerksType.FireWork).transform.position;
    }

    public void Firework_OnClick()
    {
        UIGamePanel.Instance.GetPerkButton(PerksType.FireWork).On_Click();
        FinishTutorial();
    }
}
