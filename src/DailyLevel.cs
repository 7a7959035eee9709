/*
 * A daily challenge level tied to a month and a day. Its completion flag and solved-word progress
 * live in a LastLevelData object that the manager assigns during load.
 */
using System;
using UnityEngine;
[Serializable]
public class DailyLevel : Level
{
    public Month TypeOfMonth;
    public LastLevelData SavedData { get; private set; }
    public int Day;
    public DailyLevel() : base(LevelType.Daily) { }

    public void Complete()
    {
        SavedData.IsComplet = true;
        DailyChalengeManager.Instance.DailyLevelComplet(this);
    }

    protected override float Progress()
    {
        if (SavedData != null)
        {
            // Solved words divided by total words, so 3 of 12 gives 0.25; the result is 0 while no
            // data is assigned.
            return (float)SavedData.SolvedWordsIndex.Count / (float)Words.Count;
        }

        return 0;
    }

    public void SetSavedData(LastLevelData data)
    {
        SavedData = data;
    }

    public string DayName
    {
        get
        {
            return "روز " + Day;
        }
    }

    protected override bool Lock()
    {
        // Levels numbered after today's level, or with no words, are locked.
        return LevelNumber > DailyChalengeManager.Instance.Today.LevelNumber || Words.Count <= 0;
    }

    protected override bool Passed()
    {
        return SavedData != null && SavedData.IsComplet;
    }

    protected override string Name()
    {
        return Day + " " + TypeOfMonth.Name();
    }
}
