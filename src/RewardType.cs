/// <summary>
/// Reward kinds valued 0 to 4. Their numbers differ from PerksType, where Hint is 0 rather than 2,
/// so the two enums do not convert into each other by value.
/// </summary>
public enum RewardType
{
    Coin,
    BullsEye,
    Hint,
    Firework,
    NoAds
}

public enum HypeType
{
    عالی, آفرین, باریکلا
}

public enum AdPlatform
{
    BothAndroidAndIOS,
    AndroidOnly,
    IOSOnly,
    Editor
}
