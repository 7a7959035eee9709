/*
 * Launches items that fly from one screen position to another and applies their effect on arrival.
 * Each Drop call passes an action that runs when the item lands, such as revealing a hinted cell,
 * solving a letter, adding a bonus word or adding coins. Items come from one Pool per prefab,
 * created lazily in GetItem and kept in mControlers. BackToPool finds each pool again by the
 * prefab name. Coin amounts above one are split across several coins released 0.05 s apart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIItemDropedManager : MonoBehaviour
{
    private static UIItemDropedManager mInstance;
    public UIDropItem CoinPrefabs;
    public UIFlyingWord FlyingWord;
    public UIFlyingLetter FlyingLetter;
    public UIDropItem FireWork;
    public UIDropItem Hint;
    public float TravelTime;
    public float DistanceDeviationFactor;
    
   
    public static UIItemDropedManager Instance => mInstance;



    private void Awake()
    { 

        mInstance = this;
    }

    /// <summary>
    /// Returns the flying item so callers can attach data to it, as DropLetter and DropWord do.
    /// </summary>
    public UIDropItem DropItem(UIDropItem item, Vector3 dropPosition, Vector3 destination, Action action)
    {
        UIDropItem dropItem = GetItem(item);
        dropItem.Drop(dropPosition, destination, action);
        return dropItem;
    }

    public void DropAHint(UILetterCell letterCell)
    {
        // Starts at the Hint perk button and lands on the cell; the cell is hinted, saved and
        // given the perk effect only on arrival.
        DropItem(Hint, UIGamePanel.Instance.GetPerkButton(PerksType.Hint).transform.position, letterCell.transform.position, () => { Solved(letterCell, PerksType.Hint); });
    }

    public void DropAFireWork(UILetterCell letterCell)
    {
        DropItem(FireWork, UIGamePanel.Instance.GetPerkButton(PerksType.FireWork).transform.position, letterCell.transform.position, () => { Solved(letterCell, PerksType.FireWork); });
    }

    private void Solved(UILetterCell letterCell, PerksType type)
    {
        letterCell.ShowHint(true);
        DataStore.Instance.SaveDatas();
        FxManager.Instance.GeneratePerkEffect(letterCell.transform.position, type);
    }

    public void DropLetter(Vector3 dropPosition, LetterCellData letter)
    {
        DropItem(FlyingLetter, dropPosition, GUICrossPuzzle.Instance.FindLetter(letter).transform.position, () => { GUICrossPuzzle.Instance.SolveACell(letter); }).GetComponent<UIFlyingLetter>().SetData(letter.letter);
    }


    public void DropWord(Vector3 dropPosition, string word)
    {
        DropItem(FlyingWord, dropPosition, GUIManager.Instance.BounusWordPos.position, () => { GamePlayManager.Instance.AddBonusWord(word); }).GetComponent<UIFlyingWord>().SetData(word);

    }

    public void DropCoin(Vector3 dropPosition, int worth)
    {
        // A single coin is dropped at once; larger amounts go to DropingCoin, which spreads them
        // over time.
        if (worth == 1)
        {
            SoundManager.Instance.CoinPlay(true);
            DropItem(CoinPrefabs, dropPosition, GUIManager.Instance.CoinPos, () => { Player.Instance.AddCoin(worth); });
        }
        else
        {
           StartCoroutine(DropingCoin( dropPosition, worth));
        }
    }

    IEnumerator DropingCoin( Vector3 dropPos, int worth)
    {
        // At most 10 coins fly. The first counter-1 are worth 1 each and the last carries the
        // rest. For worth 25: counter is 10, nine coins of 1, and the last coin is 25 - 9 = 16,
        // totalling 25. For worth 3: three coins of 1. A worth of 0 or less drops nothing.
        int counter = worth > 10 ? 10 : worth;
        int clamedWorth = 0;
        for (int i = 0; i < counter; i++)
        {
            // amount is declared inside the loop so each lambda captures its own value, not the
            // last one.
            int amount = i < counter-1 ? 1 : worth - clamedWorth;
            DropItem(CoinPrefabs, dropPos, GUIManager.Instance.CoinPos, () => { Player.Instance.AddCoin(amount); });
            SoundManager.Instance.CoinPlay(true);
            clamedWorth++;
            yield return new WaitForSecondsRealtime(0.05f);
        }
    }

    List<DropControler> mControlers = new List<DropControler>();

    /// <summary>
    /// Pools are keyed by prefab name. The first request for a prefab adds a new Pool component to
    /// this GameObject and registers it in mControlers.
    /// </summary>
    private UIDropItem GetItem(UIDropItem item) {

        foreach(DropControler controler in mControlers)
        {
            if (controler.Name == item.name)
            {
                return controler.ItemPool.New().GetComponent<UIDropItem>();
            }
        }

        DropControler newControler = new DropControler(item,gameObject.AddComponent<Pool>(), item.gameObject.name);
        newControler.ItemPool.SetData(item.gameObject);
        mControlers.Add(newControler);

        return newControler.ItemPool.New().GetComponent<UIDropItem>();
    }

    public void BackToPool(UIDropItem item)
    {
        foreach (DropControler controler in mControlers)
        {
            // Matches Name plus the "(Clone)" suffix that Unity's Instantiate appends to copies.
            // An item whose name matches no controller this way goes back to no pool.
            if (item.name == controler.Name+"(Clone)")
            {
                controler.ItemPool.BackToPool(item.gameObject);
            }
        }
    }
}

/// <summary>
/// Pairs a pool with the prefab name that GetItem and BackToPool look it up by.
/// </summary>
public class DropControler
{
    public string Name;
    UIDropItem mItem;
    public Pool ItemPool;

    public DropControler(UIDropItem item, Pool pool,string name) {

        Name = name;
        ItemPool = pool;
        mItem = item;
    }

}
