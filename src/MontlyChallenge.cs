using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One month of daily challenges; only the days that have words are played and counted.
/// </summary>
[Serializable]
public class MontlyChallenge
{
    public Month MonthType;
    public List<DailyLevel> Levels = new List<DailyLevel>();

    public ChallengThemeAndBg Colors
    {
        get
        {
            return ChallengThemeManager.Instance.GetTheme(MonthType);
        }
    }

    public List<DailyLevel> AvailableLevel
    {
        get
        {
            return Levels.Where(x => x.HasWords).ToList();
        }
    }

    public int CompletedLevels
    {
        get
        {
            return AvailableLevel.Count(x => x.IsPassed);
        }
    }

    public bool NextAvailable
    {
        get
        {
            var month = DailyChalengeManager.Instance.GetMonth(MonthType + 1);
            return month != null && month.AvailableLevel.Count > 0;
        }
    }

    public bool PreviousAvailable
    {
        get
        {
            var month = DailyChalengeManager.Instance.GetMonth(MonthType - 1);
            return month != null && month.AvailableLevel.Count > 0;
        }
    }

    public bool IsFinished()
    {
        // A month with no playable day is not counted as finished.
        return AvailableLevel.Count > 0 && CompletedLevels == AvailableLevel.Count;
    }
}
