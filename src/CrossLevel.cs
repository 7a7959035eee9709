/*
 * A numbered main-path level whose lock and pass state come from the player's unlocked level
 * number.
 */
using System;
using UnityEngine;

[Serializable]
public class CrossLevel : Level
{
    public Stage Stage;
    public CrossLevel() : base(LevelType.Normal) { }
    public bool IsLastLevelofStage { get { return Stage.MinAndMaxLevel.y == LevelNumber; } }
    public void SetLevelNumber(int number)
    {
        LevelNumber = number;        
    }

    protected override bool Lock()
    {
        // With UnlockedLevel 5, levels 1–4 are passed, level 5 is neither locked nor passed, and
        // levels 6 onward are locked.
        return Player.Instance.UnlockedLevel < LevelNumber;
    }

    protected override bool Passed()
    {
        return Player.Instance.UnlockedLevel > LevelNumber;
    }

    protected override string Name()
    {
        return "مرحله " + LevelNumber;
    }

    protected override float Progress()
    {
        return 0;
    }
}
