/// <summary>
/// Level categories Normal, Daily and Event take values 0 to 2, and Normal is the default.
/// </summary>
public enum LevelType
{
    Normal,
    Daily,
    Event
}
