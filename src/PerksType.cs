/// <summary>
/// Three perk kinds valued Hint 0, BullsEye 1 and FireWork 2; RewardType gives them different
/// numbers.
/// </summary>
public enum PerksType
{
    Hint,
    BullsEye,
    FireWork
}
