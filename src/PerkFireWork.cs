/*
 * Drops a firework on each item GUICrossPuzzle.NeedHint(5) returns, 0.1 seconds apart with a hint
 * sound, and saves once after the last drop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class PerkFireWork : Perk
{
    public PerkFireWork() : base(PerksType.FireWork)
    {
    }

    protected override void Activate()
    {
        // Runs as its own coroutine, so Activate returns at once and the base Duration timer runs
        // alongside.
        StartCoroutine(Fliging());
    }
    IEnumerator Fliging()
    {
        var items = GUICrossPuzzle.Instance.NeedHint(5);

        foreach(var item in items)
        {
            UIItemDropedManager.Instance.DropAFireWork(item);
            SoundManager.Instance.PlayPerkSound(PerksType.Hint);
            yield return new WaitForSeconds(0.1f);

        }

        DataStore.Instance.SaveDatas();
    
    }

    protected override void DeActivate()
    {

    }
}
