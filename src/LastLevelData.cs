using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class LastLevelData
{
    public List<int> SolvedWordsIndex = new List<int>();
    public List<string> BonusWords = new List<string>();
    public List<Vector2> HintedCells = new List<Vector2>();

    private int mEncryptNumber;

    public int Number
    {
        get
        {
            return SecureInt.Decrypt(mEncryptNumber);
        }
        set
        {
            mEncryptNumber = SecureInt.Encrypt(value);
        }
    }

    public bool IsComplet;


    public void SetData(int number, List<string> bonusWords, List<int> solvedWordsIndex, List<Vector2> cells, bool complete = false)
    {
        IsComplet = complete;

        HintedCells.Clear();
        BonusWords.Clear();
        SolvedWordsIndex.Clear();

        Number = number;

        if (bonusWords != null)
        {
            BonusWords.AddRange(bonusWords);
        }
        if (solvedWordsIndex != null)
        {
            SolvedWordsIndex.AddRange(solvedWordsIndex);
        }
        if (cells != null)
        {
            foreach (var item in cells)
            {
                if (item.x > 15 || item.y > 15 || item.x < 1 || item.y < 1)
                {
                    continue;
                }
                HintedCells.Add(item);
            }
        }
        
    }

    public void Populate(LevelType type)
    {
        var lvl = LevelManager.Instance.GetLevel(Number);

        Populate(lvl);        
    }

    public void Populate(Level lvl)
    {
        List<int> removeList = new List<int>();

        foreach (var item in SolvedWordsIndex)
        {
            if (item < 0 || lvl.Words.Count <= item)
            {
                removeList.Add(item);
                continue;
            }
        }

        foreach (var item in removeList)
        {
            SolvedWordsIndex.Remove(item);
        }
    }


}
