/// <summary>
/// Two-member market choice with Myket as 0 and GooglePlay as 1, kept separate from the larger
/// Markets enum.
/// </summary>
public enum MarketType
{
    Myket,
    GooglePlay
}
