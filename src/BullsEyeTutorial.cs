/*
 * Points at the BullsEye perk button; a tap forwards the click to that button, which runs its
 * normal action, and then ends the tutorial.
 */
using UnityEngine;

public class BullsEyeTutorial : Tutorial
{
    public GameObject Pointer;

    protected override void Active()
    {
        Pointer.transform.position = UIGamePanel.Instance.GetPerkButton(PerksType.BullsEye).transform.position;
    }

    public void BullsEye_OnClick()
    {
        UIGamePanel.Instance.GetPerkButton(PerksType.BullsEye).On_Click();
        FinishTutorial();
    }
}
