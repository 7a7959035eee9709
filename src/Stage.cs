/*
 * Serializable group of consecutive levels within a session. SetData links the levels to this
 * stage, and the range, lock state and level lookup all read that list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Stage
{
    public int NumberOfLevels = 20;
    public BackGround Background;
    public Theme StageThem;
    /// <summary>
    /// Filled only by SetData; properties that index it throw while it is empty.
    /// </summary>
    private List<CrossLevel> mLevels=new List<CrossLevel>();
    private int mSessionIndex;
    private int mTotalNumber;
    private int mNumber;

    public string Name
    {
        get
        {
            if (Background != null)
                return Background.Name;
            return "بدون اسم";
        }
    }
    public Session Session => SessionManager.Instance.Sessions[mSessionIndex];

    public List<CrossLevel> Levels => mLevels;

    public int TotalNumber => mTotalNumber;

    public int Number => mNumber;

    public Vector2 MinAndMaxLevel => new Vector2(mLevels[0].LevelNumber, mLevels[mLevels.Count - 1].LevelNumber);
    public bool IsLocked => mLevels[0].IsLock;

    public void SetData(int num,int session,int firstLevelNumber,int totalNumber)
    {
        mTotalNumber = totalNumber;
        mNumber = num;
        mSessionIndex = session;
        // Takes NumberOfLevels levels starting at firstLevelNumber: 40 with 20 levels covers
        // indices 40–59, and each added level points back to this stage.
        for (int i = 0; i < NumberOfLevels; i++)
        {
            var lv = LevelManager.Instance.CrossLevels[firstLevelNumber+i];
            lv.Stage = this;
            // Appends, so a second SetData call duplicates the levels.
            mLevels.Add(lv);
        }
    }

    public bool CheckForStageLevel(int levelNum)
    {
        foreach(var level in mLevels)
        {
            if(level.LevelNumber == levelNum)
            {
                return true;
            }
        }
        return false;
    }
}
