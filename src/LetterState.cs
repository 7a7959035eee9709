/// <summary>
/// Claim state of a letter, with Claim as 0, the default, and UnClaim as 1.
/// </summary>
public enum LetterState
{
    Claim, UnClaim
}
