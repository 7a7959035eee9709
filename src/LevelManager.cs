/*
 * Keeps the ordered level list, numbers the levels from 1 by list position at Start, and tracks
 * the current level. When the game starts it loads the player's last selected level and hands it
 * to GameManager; unlocking also moves the current level to the unlocked one.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    static LevelManager mInstance;
    public static LevelManager Instance => mInstance == null ? mInstance = FindObjectOfType<LevelManager>() : mInstance;
    public List<CrossLevel> CrossLevels = new List<CrossLevel>();
    public CrossLevel CurrentLevel => mCurrentLevel;
    void Start()
    {
        for (int i = 0; i < CrossLevels.Count; i++)
        {
            CrossLevels[i].SetLevelNumber(i + 1);
        }
        GameManager.OnGameStarted += OnGameStarted;
    }
    void OnDestroy()
    {
        GameManager.OnGameStarted -= OnGameStarted;
    }
    void OnGameStarted()
    {
        LoadLevel(Player.Instance.LastSelectedLevel.Number);
        GameManager.Instance.SetSelectedLevel(CurrentLevel);
    }
    CrossLevel mCurrentLevel;
    public void UnlockNextLevel()
    {
        UnlockLevelChange(CurrentLevel.LevelNumber + 1);
    }
    /// <summary>
    /// Clamped into 1..MaxLevel before recording, so 0 becomes 1 and numbers above MaxLevel become
    /// MaxLevel.
    /// </summary>
    public void UnlockLevelChange(int number)
    {
        var n = Mathf.Clamp(number, 1, Player.Instance.MaxLevel);
        Player.Instance.ChangeUnlockLevel(n);

        LoadLevel(n);
    }
    public void LoadLevel(int number)
    {
        if(GetLevel(number)==null)
        {
            return;
        }
        mCurrentLevel = GetLevel(Mathf.Min(Player.Instance.MaxLevel, number));
    }
    /// <summary>
    /// Numbers are 1-based: level 1 is CrossLevels[0].
    /// </summary>
    public CrossLevel GetLevel(int level)
    {
        return CrossLevels[level - 1];
    }
    /// <summary>
    /// Returns the number of the first level in list order with the given stage, or 0 when none
    /// matches.
    /// </summary>
    public int GetFirstLevelOfStage(Stage stage)
    {
        for (int i = 0; i < CrossLevels.Count; i++)
        {
            if (CrossLevels[i].Stage == stage)
            {
                return CrossLevels[i].LevelNumber;
            }
        }
        return 0;
    }
}
