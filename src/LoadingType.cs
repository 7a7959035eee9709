/// <summary>
/// Two loading-screen kinds: Loading is 0 and the default, and Connecting is 1.
/// </summary>
public enum LoadingType
{
    Loading,
    Connecting
}
