using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A timed event with its own levels. StartTime and EndTime are local times in epoch seconds, as
/// TimeStamp.ToEpochTime gives them.
/// </summary>
[Serializable]
public class EventGame
{
    public enum State
    {
        StartSoon,
        InProgress,
        EndSoon,
        Nothing
    }

    public string ID;
    public string EvenName;
    public string Desciprtion = string.Empty;
    public int StartTime;
    public int EndTime;
    public List<EventLevel> EventLevels = new List<EventLevel>();
    private State mCurrentState = State.Nothing;

    public State CurrentState => mCurrentState;

    public ChallengThemeAndBg Theme
    {
        get
        {
            return ChallengThemeManager.Instance.GetThemeWithID(ID);
        }
    }

    public int CompleteLevels
    {
        get
        {
            return EventLevels.Count(x => x.IsPassed);
        }
    }

    public bool IsComplete
    {
        get
        {
            return CompleteLevels == EventLevels.Count;
        }
    }

    /// <summary>
    /// Time to the start before the event, time to the end while it runs, zero after it.
    /// </summary>
    public TimeSpan RemeiningTime()
    {
        var now = DateTime.Now;
        var start = TimeStamp.FromEpochTime(StartTime);
        var end = TimeStamp.FromEpochTime(EndTime);

        if (now < start)
        {
            return start - now;
        }

        if (now < end)
        {
            return end - now;
        }

        return TimeSpan.Zero;
    }

    /// <summary>
    /// StartSoon up to daysBefore days ahead of the start, EndSoon up to daysAfter days past the
    /// end, Nothing outside them.
    /// </summary>
    public void CheckState(int daysBefore, int daysAfter)
    {
        var now = DateTime.Now;
        var start = TimeStamp.FromEpochTime(StartTime);
        var end = TimeStamp.FromEpochTime(EndTime);

        if (now < start)
        {
            mCurrentState = (start - now).TotalDays <= daysBefore ? State.StartSoon : State.Nothing;
        }
        else if (now < end)
        {
            mCurrentState = State.InProgress;
        }
        else
        {
            mCurrentState = (now - end).TotalDays <= daysAfter ? State.EndSoon : State.Nothing;
        }
    }
}
