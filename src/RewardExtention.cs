/*
 * Gives each RewardType a fixed display name through an extension method.
 */
using System.Collections.Generic;

public static class RewardExtention
{
    private static Dictionary<RewardType, string> mRewardName;

    static RewardExtention()
    {
        mRewardName = new Dictionary<RewardType, string>()
        {
            {RewardType.Coin, "سکه" },
            {RewardType.BullsEye, "انتخاب" },
            {RewardType.Firework, "چوب جادو" },
            {RewardType.Hint, "راهنما" },
            {RewardType.NoAds, "بدون تبلیغ" },
        };
    }
    
    public static string Name(this RewardType type)
    {
        // The indexer throws KeyNotFoundException for any type missing from the static map.
        return mRewardName[type];
    }
}
