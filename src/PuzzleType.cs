/// <summary>
/// Two puzzle layouts: Cross is 0 and the default, and OnCross is 1.
/// </summary>
public enum PuzzleType
{
    Cross,
    OnCross
}
