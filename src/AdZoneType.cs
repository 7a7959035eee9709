/// <summary>
/// Names the ad zones, with implicit values 0 through 8 in declaration order.
/// </summary>
public enum AdZoneType 
{
	FreeCoin, 
	Interstitial, 
	StandardBanner, 
	GameNativeBanner,
	MenuNativeBanner,
	StandardReward,
	GameReward,
	GameStartReward,
	MenuReward
}
