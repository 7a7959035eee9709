/*
 * Singleton that maps stages to gift rewards and maps levels to progress-bar values.
 */
using UnityEngine;

public class ProgressGiftManager : MonoBehaviour
{
    private static ProgressGiftManager mInstance;
    public Sprite[] GiftSign;
    public Reward[] GiftsOfStage;

    public static ProgressGiftManager Instance=> mInstance;

    private void Awake()
    {
        mInstance = this;
    }

    public Reward GetGiftOfStage(int stageNumber)
    {
        // The index is clamped: with 5 gifts, stage 1 uses index 0 and stage 8 uses Min(4, 7) = 4.
        return GiftsOfStage[Mathf.Min(GiftsOfStage.Length - 1, stageNumber - 1)];
    }

    public int ProgressNumber(CrossLevel level)
    {
        // For a stage spanning levels 40–59, level 45 gives 5 here, and the fill count below is
        // 20.
        return level.LevelNumber - (int)level.Stage.MinAndMaxLevel.x;
    }
    public int ProgressFillCount(CrossLevel level)
    {
        return (int)level.Stage.MinAndMaxLevel.y - (int)level.Stage.MinAndMaxLevel.x + 1;
    }

    public bool IsProgressAvailable(CrossLevel level)
    {
        return Player.Instance.UnlockedLevel == level.LevelNumber;
    }
}
