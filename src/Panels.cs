/// <summary>
/// Seven panel identifiers valued 0 to 6, with Menu as the default.
/// </summary>
public enum Panels
{
    Menu,
    Game,
    EndLevel,
    StageMenu,
    LevelMenu,
    DailyChalenge,
    Event
}
