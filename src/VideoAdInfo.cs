/// <summary>
/// Availability or outcome of one ad: its provider and zone, and its rewarded and completed flags.
/// </summary>
public class VideoAdInfo
{
    public AdProviders Provider;
    public bool Reward;
    public bool Completed;
    public AdZoneType ZoneType;

    public VideoAdInfo(AdProviders provider, AdZoneType zoneType,bool reward,bool completed)
    {
        Provider = provider;
        Reward = reward;
        Completed = completed;
        ZoneType = zoneType;
    }
}
