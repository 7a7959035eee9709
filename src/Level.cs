/*
 * Holds a level's words and derives from them the grid cells, a shuffled letter pool and size
 * measures. Words is the source: SaveCells replaces it and calls SetData, which rebuilds Letters
 * through GetLetters, so Letters goes stale if Words is changed any other way. Cells, CoinNumber,
 * CorrectLenth and BigestWord are recomputed on each read. Subclasses supply lock state, passed
 * state, name and progress through the abstract hooks behind the public properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public abstract class Level
{
    [SerializeField]
    public int LevelNumber;
    public PuzzleType TypeOPuzzle;
    public LevelType TypeOfLevel { get; private set; }
    public Level(LevelType type)
    {
        TypeOfLevel = type;
    }
    public void SetData()
    {
        Letters = GetLetters(Words);
    }
    [SerializeField]
    public List<AlphabetLetters> Letters = new List<AlphabetLetters>();
    [SerializeField]
    public List<Word> Words = new List<Word>();
    public bool HasWords => Words.Count > 0;
    /// <summary>
    /// Each call also reshuffles Letters, since GetLetters draws a new random order.
    /// </summary>
    public void SaveCells(List<Word> word)
    {
        Words = word;
        SetData();
    }
    /// <summary>
    /// Merges the cells of all words, keeping the first cell seen at each position, so a cell
    /// shared by two crossing words appears once, taken from the earlier word in Words.
    /// </summary>
    public List<LetterCellData> Cells
    {
        get
        {
            var _cells = new List<LetterCellData>();
            foreach (var word in Words)
            {
                foreach (var let in word.CellLetters)
                {
                    if (!_cells.Exists(x => x.Pos == let.Pos))
                        _cells.Add(let);
                }
            }
            return _cells;
        }
    }
    /// <summary>
    /// Earliest word in Words whose length equals the longest length, so ties go to list order.
    /// </summary>
    public Word BigestWord => Words.Where(x => x.length() == CorrectLenth).First();
    public int CoinNumber => Cells.Where(x => x.HasCoin).Count();

    /// <summary>
    /// Builds the smallest letter pool that can spell each word on its own, with each letter as
    /// often as its highest count in any one word: ABA adds A, A, B, then BAB needs two B so one
    /// more B is added, giving four letters.
    /// </summary>
    public List<AlphabetLetters> GetLetters(List<Word> words)
    {
        var pooledLetters = new List<AlphabetLetters>();
        var letters = new List<AlphabetLetters>();
        foreach (var w in words)
        {
            var letterCounts = new Dictionary<AlphabetLetters, int>();
            foreach (var l in w.CellLetters)
            {
                if (letterCounts.ContainsKey(l.letter))
                {
                    letterCounts[l.letter]++;
                }
                else
                {
                    letterCounts.Add(l.letter, 1);
                }
            }

            foreach (var letterInW in letterCounts)
            {
                var pooledCount = pooledLetters.Where(x => x == letterInW.Key).ToList().Count;
                if (pooledCount < letterInW.Value)
                {
                    for (int kk = 0; kk < letterInW.Value - pooledCount; kk++)
                    {
                        pooledLetters.Add(letterInW.Key);
                    }
                }
            }
        }

        // Shuffles by drawing a random unused index each step; the int Random.Range excludes its
        // upper bound, so each pooled letter lands exactly once.
        var remainingIndexes = new List<int>();
        for (int i = 0; i < pooledLetters.Count; i++)
        {
            remainingIndexes.Add(i);
        }
        for (int i = 0; i < pooledLetters.Count; i++)
        {
            var pickedIndex = remainingIndexes[UnityEngine.Random.Range(0, remainingIndexes.Count)];
            remainingIndexes.Remove(pickedIndex);
            letters.Add(pooledLetters[pickedIndex]);
        }

        return letters;
    }
    public bool IsLock => Lock();
    public bool IsPassed => Passed();
    public string NameOFLevel => Name();
    public float ProgressAmount => Progress();
    protected abstract bool Lock();
    protected abstract bool Passed();
    protected abstract string Name();
    protected abstract float Progress();

    public int CorrectLenth
    {
        get
        {
            
                if (Words.Count <= 0)
                    return 0;
                else
                    return Words.Max(y => y.length());
         
                
        }
    }
    public bool IsCorrectLevel => Words.Exists(x => x.length() == Letters.Count);
}
