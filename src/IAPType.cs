/// <summary>
/// Purchase kinds: Consumable is 0 and the default, and Subscription is 1.
/// </summary>
public enum IAPType
{
    Consumable,
    Subscription
}
