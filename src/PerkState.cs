/// <summary>
/// Perk on/off state; DeActivated comes first, so it is the default value 0.
/// </summary>
public enum PerkState
{
    DeActivated,
    Activated
}
