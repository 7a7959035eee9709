/*
 * Drops one hint on the first item from NeedHint(1), plays the hint sound and saves.
 */
using UnityEngine;

public class PerkHint : Perk
{
    public PerkHint() : base(PerksType.Hint)
    {
    }

    protected override void Activate()
    {
        UIItemDropedManager.Instance.DropAHint(GUICrossPuzzle.Instance.NeedHint(1)[0]);

        SoundManager.Instance.PlayPerkSound(PerksType.Hint);

        DataStore.Instance.SaveDatas();

    }


    protected override void DeActivate()
    {
        
    }
}
