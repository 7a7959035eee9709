/*
 * Groups daily challenge levels by month and picks today's level by matching level numbers to the
 * Shamsi day of the year. It loads and saves each level's data under a key built from the Shamsi
 * year and the level number. The game-start handler reads SavedData, so load must have run first.
 * Completions are broadcast through a static event.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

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
            // Assumes Challenges is ordered like the Month enum and that Today has been set.
            return Challenges[(int)Today.TypeOfMonth];
        }
    }
    public List<DailyLevel> Levels
    {
        get
        {
            // Builds a new flattened list on every access, in Challenges order.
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
        // First throws if no level has that number.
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
        // Stays null when no level's number equals today's day of the year.
        Today = Levels.FirstOrDefault(x => x.LevelNumber == DateTimeFarsi.DateTimeShamsi.Now.DayOfYear);
        GameManager.OnGameStarted += OnGameStarted;
    }

    private void OnDestroy()
    {
        GameManager.OnGameStarted -= OnGameStarted;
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
                var name = Year + "-" + level.LevelNumber;
                // Each load replaces the level's data with a fresh object before reading it back,
                // so level 45 reads the key "<year>-45".
                level.SetSavedData(new LastLevelData());
                level.SavedData.Load(name, level.LevelNumber);
            }
        }
        return true;
    }

    protected override void Save()
    {
        // Only unlocked levels that have data are written, under the same year-number keys that
        // load uses.
        foreach (var level in Levels.Where(level => level.IsLock == false && level.SavedData != null))
        {
            var name = Year + "-" + level.LevelNumber;
            level.SavedData.Save(name);
        }
    }
}
