/*
 * A level of the current event whose progress and pass state come from a LastLevelData that
 * EventManager sets through SetSavedData; before that Progress gives 0, Passed gives false, and
 * Complete cannot run.
 */
using System;
using UnityEngine;

[Serializable]
public class EventLevel : Level
{
    public LastLevelData SavedData { get; private set; }
    public EventLevel() : base(LevelType.Event) { }

    public void Complete()
    {
        SavedData.IsComplet = true;
    }

    protected override float Progress()
    {
        if (SavedData != null)
        {
            // This is solved words over all words, so 3 of 12 gives 0.25.
            return (float)SavedData.SolvedWordsIndex.Count / (float)Words.Count;
        }

        return 0;
    }

    public void SetSavedData(LastLevelData data)
    {
        SavedData = data;
    }

    protected override bool Lock()
    {
        // Levels are open only while the current event runs.
        return EventManager.Instance.CurrentEvent.CurrentState != EventGame.State.InProgress || Words.Count <= 0;
    }

    protected override bool Passed()
    {
        return SavedData != null && SavedData.IsComplet;
    }

    protected override string Name()
    {
        return "مرحله " + LevelNumber + " " + EventManager.Instance.CurrentEvent.EvenName;
    }
}
