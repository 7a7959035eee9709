/// <summary>
/// Scene identifiers Login, valued 0, and Game, valued 1, followed by the separate TimeShow choice
/// of day or night display.
/// </summary>
public enum Scenes
{
    Login,
    Game
}

public enum TimeShow
{
    DayAndNight,
    OnlyNight,
    OnlyDay
}
