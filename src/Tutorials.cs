/// <summary>
/// Six tutorial identifiers valued 0 to 5, with HintTut as the default.
/// </summary>
public enum Tutorials
{
    HintTut,
    BullsEyeTut,
    BonusWordsTut,
    FireWorkTut,
    ElmTut,
    AmalTut
}
