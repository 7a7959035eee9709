/// <summary>
/// Word check outcomes: False is 0 and the default, and the four matching results take values 1 to
/// 4.
/// </summary>
public enum WordCheckResault
{
    False,
    CorrectPuzzle,
    FindInPuzzle,
    CorrectBonus,
    FindInBonus
}
