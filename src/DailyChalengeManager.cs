using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads and saves per-day challenge progress under keys of the form year-level, e.g. "1402-15SC".
/// </summary>
public class DailyChalengeManager : DataClient
{
    public delegate void DailyLevelFinished(DailyLevel daily);
    public static event DailyLevelFinished OnDailyLevelFinished;
    public List<MontlyChallenge> Challenges = new List<MontlyChallenge>();
    public static DailyChalengeManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    public DailyLevel Today { get; private set; }
    public int Year { get; private set; }
    public MontlyChallenge CurrentMonth
    {
        get
        {
            // Challenges must be ordered by month so the enum value of Today's month indexes it;
            // Today must be set first.
            return Challenges[(int)Today.TypeOfMonth];
        }
    }
    public List<DailyLevel> Levels
    {
        get
        {
            // A fresh list is built on every read, so repeated use in loops costs an allocation
            // each time.
            var levels = new List<DailyLevel>();

            foreach (var challenge in Challenges)
            {
                levels.AddRange(challenge.Levels);
            }

            return levels;
        }
    }

    private static DailyChalengeManager mInstance;
    private void Awake()
    {
        mInstance = this;
    }

    public MontlyChallenge GetMonth(Month month)
    {
        return Challenges.FirstOrDefault(x => x.MonthType == month);
    }

    public DailyLevel GetLevelWiyhNumber(int Number)
    {
        // First throws when no daily level has that number.
        return Levels.First(x => x.LevelNumber == Number);
    }

    public void DailyLevelComplet(DailyLevel level)
    {
        if (OnDailyLevelFinished != null)
        {
            OnDailyLevelFinished(level);
        }
    }

    // Use this for initialization
    private void Start()
    {
        // Today is the level numbered by the current Shamsi day of year, so level numbers must run
        // 1 to 365 or 366; with no match Today stays null and Lock will throw.
        Today = Levels.FirstOrDefault(x => x.LevelNumber == DateTimeFarsi.DateTimeShamsi.Now.DayOfYear);
        GameManager.OnGameStarted += OnGameStarted;
    }

    private void OnGameStarted()
    {
        foreach (var level in Levels)
        {
            level.SavedData.Populate(level);
        }
    }

    protected override bool load()
    {
        Year = DateTimeFarsi.DateTimeShamsi.Now.Year;

        foreach (var month in Challenges)
        {
            foreach (var level in month.Levels)
            {
                // Keys include the current year, so progress from a previous year is not read
                // back.
                var name = Year + "-" + level.LevelNumber;
                level.SetSavedData(new LastLevelData());
                // Counts are read first because the list items are stored under indexed keys, e.g.
                // "1402-15solve0" up to SC minus 1.
                var isComplet = (bool)DataStore.Load(name + "complete", false);
                var bc = (int)DataStore.Load(name + "BC", 0);
                var sc = (int)DataStore.Load(name + "SC", 0);
                var hc = (int)DataStore.Load(name + "HC", 0);
                var bonusWords = new List<string>();

                for (var i = 0; i < bc; i++)
                {
                    bonusWords.Add((string)DataStore.Load(name + "bonus" + i, string.Empty));
                }

                var solvedWords = new List<int>();

                for (var i = 0; i < sc; i++)
                {
                    var data = (int)DataStore.Load(name + "solve" + i, 0);
                    solvedWords.Add(data);
                }

                var hinted = new List<Vector2>();

                for (var i = 0; i < hc; i++)
                {
                    hinted.Add(CellConvertor.ConverCellNumberToCellPosition((int)DataStore.Load(name + "hint" + i, 0)));
                }

                // Every level gets fresh saved data before it is filled, so SavedData is never
                // null after a load.
                level.SavedData.SetData(level.LevelNumber, bonusWords, solvedWords, hinted, isComplet);
            }
        }
        return true;
    }

    protected override void Save()
    {
        // Locked levels are skipped, so future days keep whatever was stored before.
        foreach (var level in Levels.Where(level => level.IsLock == false && level.SavedData != null))
        {
            var name = Year + "-" + level.LevelNumber;
            // Only counts and the current items are written; entries past a smaller count stay
            // stored but are never read.
            DataStore.Save(name + "BC", level.SavedData.BonusWords.Count);
            DataStore.Save(name + "complete", level.SavedData.IsComplet);
            DataStore.Save(name + "SC", level.SavedData.SolvedWordsIndex.Count);
            DataStore.Save(name + "HC", level.SavedData.HintedCells.Count);

            for (var i = 0; i < level.SavedData.SolvedWordsIndex.Count; i++)
            {
                DataStore.Save(name + "solve" + i, level.SavedData.SolvedWordsIndex[i]);
            }

            for (var i = 0; i < level.SavedData.BonusWords.Count; i++)
            {
                DataStore.Save(name + "bonus" + i, level.SavedData.BonusWords[i]);
            }

            for (var i = 0; i < level.SavedData.HintedCells.Count; i++)
            {
                // Hinted cells are stored as cell numbers and turned back into positions on load.
                DataStore.Save(name + "hint" + i, CellConvertor.ConverVectorToIntCellNumber(level.SavedData.HintedCells[i]));
            }
        }
    }
}
