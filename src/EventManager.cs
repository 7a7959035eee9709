using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks the event to show from Events and loads and saves its levels' progress under keys of the
/// form ID-level, e.g. "nowruz-3SC".
/// </summary>
public class EventManager : DataClient
{
    public List<EventGame> Events = new List<EventGame>();
    // How many days ahead of its start an event is announced, and how many days past its end it is
    // still shown as finished.
    public int StartSoonDays = 7;
    public int EndSoonDays = 1;

    public static EventManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    public EventGame CurrentEvent { get; private set; }

    private static EventManager mInstance;
    private void Awake()
    {
        mInstance = this;
    }

    private void Start()
    {
        CheckForEvent();
        GameManager.OnGameStarted += OnGameStarted;
    }

    private void OnGameStarted()
    {
        foreach (var ev in Events)
        {
            foreach (var level in ev.EventLevels)
            {
                level.SavedData.Populate(level);
            }
        }
    }

    /// <summary>
    /// A running event comes first, then one just finished, then one about to start; with none of
    /// them the current event is kept.
    /// </summary>
    public void CheckForEvent()
    {
        foreach (var ev in Events)
        {
            ev.CheckState(StartSoonDays, EndSoonDays);
        }

        var current = Events.FirstOrDefault(x => x.CurrentState == EventGame.State.InProgress) ??
                      Events.FirstOrDefault(x => x.CurrentState == EventGame.State.EndSoon) ??
                      Events.FirstOrDefault(x => x.CurrentState == EventGame.State.StartSoon);

        if (current != null)
        {
            CurrentEvent = current;
        }
    }

    public EventLevel NextLevel()
    {
        return CurrentEvent.EventLevels.FirstOrDefault(x => !x.IsPassed);
    }

    protected override bool load()
    {
        foreach (var ev in Events)
        {
            foreach (var level in ev.EventLevels)
            {
                var name = ev.ID + "-" + level.LevelNumber;
                level.SetSavedData(new LastLevelData());
                level.SavedData.Load(name, level.LevelNumber);
            }
        }
        return true;
    }

    protected override void Save()
    {
        foreach (var ev in Events)
        {
            foreach (var level in ev.EventLevels)
            {
                var name = ev.ID + "-" + level.LevelNumber;
                level.SavedData.Save(name);
            }
        }
    }
}
