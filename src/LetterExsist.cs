/// <summary>
/// Availability of a letter: Available is 0 and the default, and UnAvailable is 1.
/// </summary>
public enum LetterExsist
{
    Available, UnAvailable
}
