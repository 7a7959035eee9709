/*
 * Reveals the hint on one chosen letter cell with sound and an effect, then saves; SetCell must
 * run before Use, as PerkManager.ActiveBullseye does.
 */
using UnityEngine;

public class PerkBullsEye : Perk
{
    private UILetterCell mCell;
    public PerkBullsEye() : base(PerksType.BullsEye)
    {
    }

    protected override void Activate()
    {
        SoundManager.Instance.PlayPerkSound(PerksType.BullsEye);
        mCell.ShowHint(true);
        FxManager.Instance.GeneratePerkEffect(mCell.transform.position, PerksType.BullsEye);
        DataStore.Instance.SaveDatas();
    }

    protected override void DeActivate()
    {

    }

    public void SetCell(UILetterCell cell)
    {
        mCell = cell;
    }
}
