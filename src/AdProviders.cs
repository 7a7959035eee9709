/// <summary>
/// Names the ad providers; Dummy comes first, so it is the default value 0.
/// </summary>
public enum AdProviders {
	Dummy,
	Tapsell,
	SabaSell,
	RikaAd,
	Tapligh,
	TapsellPlus
}
