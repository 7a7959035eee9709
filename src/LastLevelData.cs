/*
 * Holds the progress of the level in play: solved word indices, bonus words, hinted grid cells, a
 * completion flag and the level number in SecureInt form. SetData replaces all of it. Load reads
 * the DataStore keys that Save writes and passes them through SetData, so the hinted-cell range
 * filter also applies on load. Populate then drops solved indices that don't fit the level's word
 * list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class LastLevelData
{
    public List<int> SolvedWordsIndex = new List<int>();
    public List<string> BonusWords = new List<string>();
    public List<Vector2> HintedCells = new List<Vector2>();

    /// <summary>
    /// Encrypted backing field for Number; its default of 0 decrypts to -258, not 0, until Number
    /// is assigned.
    /// </summary>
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


    /// <summary>
    /// Clears all three lists before refilling them, so the call replaces rather than merges; a
    /// null list argument leaves the matching list empty.
    /// </summary>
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
                // Keeps only cells with both coordinates from 1 to 15, the 15 by 15 grid that
                // CellConvertor numbers; e.g. (0,3) or (16,1) is skipped.
                if (item.x > 15 || item.y > 15 || item.x < 1 || item.y < 1)
                {
                    continue;
                }
                HintedCells.Add(item);
            }
        }
        
    }

    /// <summary>
    /// The type argument is ignored; the level is looked up by Number alone.
    /// </summary>
    public void Populate(LevelType type)
    {
        Populate(LevelManager.Instance.GetLevel(Number));
    }

    public void Populate(Level lvl)
    {
        List<int> removeList = new List<int>();

        // Out-of-range indices are gathered first and removed afterwards, because removing from a
        // list inside its own foreach throws.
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
            // Remove drops the first match; a duplicated bad index appears in removeList once per
            // copy, so every copy is removed.
            SolvedWordsIndex.Remove(item);
        }
    }

    /// <summary>
    /// Reads the record stored under name, the way Save writes it.
    /// </summary>
    public void Load(string name, int number)
    {
        // The stored counts bound how many per-item keys are read, e.g. a BC of 2 reads
        // name+"bonus0" and name+"bonus1".
        var isComplet = (bool)DataStore.Load(name + "complete", false);
        var bonusCount = (int)DataStore.Load(name + "BC", 0);
        var solvedCount = (int)DataStore.Load(name + "SC", 0);
        var hintedCount = (int)DataStore.Load(name + "HC", 0);
        var bonusWords = new List<string>();

        for (var i = 0; i < bonusCount; i++)
        {
            bonusWords.Add((string)DataStore.Load(name + "bonus" + i, string.Empty));
        }

        var solvedWords = new List<int>();

        for (var i = 0; i < solvedCount; i++)
        {
            solvedWords.Add((int)DataStore.Load(name + "solve" + i, 0));
        }

        var hinted = new List<Vector2>();

        for (var i = 0; i < hintedCount; i++)
        {
            // Hinted cells are stored as single cell numbers and turned back into grid positions
            // here.
            hinted.Add(CellConvertor.ConverCellNumberToCellPosition((int)DataStore.Load(name + "hint" + i, 0)));
        }

        SetData(number, bonusWords, solvedWords, hinted, isComplet);
    }

    /// <summary>
    /// The level number isn't written; Load takes it from the caller.
    /// </summary>
    public void Save(string name)
    {
        // Only these counts limit what Load reads, so entries left over from a longer earlier save
        // are ignored rather than deleted.
        DataStore.Save(name + "BC", BonusWords.Count);
        DataStore.Save(name + "complete", IsComplet);
        DataStore.Save(name + "SC", SolvedWordsIndex.Count);
        DataStore.Save(name + "HC", HintedCells.Count);

        for (var i = 0; i < SolvedWordsIndex.Count; i++)
        {
            DataStore.Save(name + "solve" + i, SolvedWordsIndex[i]);
        }

        for (var i = 0; i < BonusWords.Count; i++)
        {
            DataStore.Save(name + "bonus" + i, BonusWords[i]);
        }

        for (var i = 0; i < HintedCells.Count; i++)
        {
            DataStore.Save(name + "hint" + i, CellConvertor.ConverVectorToIntCellNumber(HintedCells[i]));
        }
    }
}
