/*
 * Tests the ad flows that rest on AdManager: the free coins video, the start banner, interstitials
 * between levels, native promotion banners and the provider chosen for each show. The tests check
 * the lines the ad SDKs print to the session output, and the callbacks that ShowAdd is given.
 * Banner and Interstitial hold the exact lines looked for. Sessions are seeded at unlock levels on
 * both sides of the banner and interstitial limits.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The free coins video, interstitial and banner ads, the native promotion, and the AdManager
/// rules they rest on.
/// </summary>
public class AdTests
{
	/// <summary>
	/// Both constants are matched with Contains, and as the first choice of a regex in
	/// DoesNotMatch. They hold no regex special characters, so the regex matches them as plain
	/// text.
	/// </summary>
	const string Banner = "banner YOUR_STANDARD_BANNER_ZONE_ID shown";
	const string Interstitial = "ad YOUR_INTERSTITIAL_ZONE_ID shown and closed";

	[Fact]
	public void FreeCoinsVideoPaysItsReward()
	{
		// Coin 100 plus the 50 the video pays gives 150, and after that the watch button is no
		// longer offered.
		using var game = new GameSession("int\tplay\t5", "int\tcoin\t100");
		game.Run("tap FreeCoinsButton");
		Assert.Contains("[WatchButton]", game.Screen);
		Assert.Contains("TapsellPlus: ad YOUR_FREE_COIN_ZONE_ID watched, rewarded and closed", game.Run("tap WatchButton"));
		Assert.Equal(150, Player.Instance.Coin);
		Assert.DoesNotContain("[WatchButton]", game.Screen);
	}

	[Fact]
	public void PastLevelThirtyAnInterstitialIsShownBetweenLevelsAndPastTwentyTheBanner()
	{
		// Unlock 41 is past both limits, so the start output shows the banner and finishing a
		// level shows an interstitial.
		using var game = new GameSession("int\tplay\t5", "int\tunlock\t41");
		Assert.Contains(Banner, game.StartOutput);
		game.Run("tap PlayButton");
		// Solve and the next-level tap each return their output. Joining the two lets the
		// interstitial line appear in either one.
		Assert.Contains("TapsellPlus: " + Interstitial, game.Solve() + game.Run("tap NextLevelButton"));
		Assert.Equal(42, GameManager.Instance.SelectedLevel.LevelNumber);
	}

	[Fact]
	public void AdsWaitForTheirLevelsAndStopWithNoAds()
	{
		// Unlock 20 is not past twenty, so neither the banner line nor any Banner Ads text is
		// printed.
		using (var game = new GameSession("int\tplay\t5", "int\tunlock\t20"))
			Assert.DoesNotMatch(Banner + "|Banner Ads", game.StartOutput);
		// Unlock 30 is not past thirty, so play goes on to level 31 with no interstitial.
		using (var game = new GameSession("int\tplay\t5", "int\tunlock\t30"))
		{
			game.Run("tap PlayButton");
			Assert.DoesNotContain("Interstitial", game.Solve() + game.Run("tap NextLevelButton"));
			Assert.Equal(31, GameManager.Instance.SelectedLevel.LevelNumber);
		}
		// NoAds at 1 stops the banner and the interstitial even at 41, and the next level still
		// opens as 42.
		using (var game = new GameSession("int\tplay\t5", "int\tunlock\t41", "int\tNoAds\t1"))
		{
			Assert.DoesNotMatch(Banner + "|Banner Ads", game.StartOutput);
			game.Run("tap PlayButton");
			Assert.DoesNotContain("Interstitial", game.Solve() + game.Run("tap NextLevelButton"));
			Assert.Equal(42, GameManager.Instance.SelectedLevel.LevelNumber);
		}
	}

	[Fact]
	public void NativePromotionOpensItsWindowAndItsActionConsumesTheBanner()
	{
		using var game = new GameSession("int\tplay\t5", "int\tunlock\t41");
		NativeBannerInfo deleted = null;
		// Records the banner the action consumes, so its title can be compared with the one shown
		// on the menu promotion.
		AdManager.OnNativeDeleted += x => deleted = x;
		var promotion = game.Find<UiPromotion>("MenuPromotionButton");
		var title = promotion.Title.text;
		game.Run("tap MenuPromotionButton");
		var window = game.Find<UiPromotionWindow>("PromotionWindow");
		Assert.Equal(title, window.Title.text);
		// The action deletes the banner, raising OnNativeDeleted with it, and hides both the
		// window and the menu promotion. The game panel's promotion is still shown after play
		// starts.
		game.Run("tap PromotionActionButton");
		Assert.Equal(title, deleted.Title);
		Assert.False(window.gameObject.activeSelf);
		Assert.False(promotion.gameObject.activeSelf);

		game.Run("tap PlayButton");
		Assert.True(game.Find<UiPromotion>("GamePromotionButton").gameObject.activeSelf);
	}

	[Fact]
	public void NativeBannersComeFromTheProvidersInOrderOnceNoDummyBannerIsLeft()
	{
		using var game = new GameSession("int\tplay\t5", "int\tunlock\t41");
		// Deletes each dummy banner twice, so a second delete of a banner already gone must not
		// fail the test.
		foreach (var banner in game.Find<DummyControler>("Dummy").OurNativeBanners)
			for (int i = 0; i < 2; i++)
				AdManager.DeleteNativeBanner(banner);
		var first = AdManager.GetNativeBanner(AdZoneType.MenuNativeBanner);
		Assert.Equal(AdProviders.TapsellPlus, first.AdProvider);
		AdManager.DeleteNativeBanner(first);
		// Dummy is tried one call in four at random: enough calls to reach it.
		for (int i = 0; i < 40; i++)
			Assert.Equal(AdProviders.Tapsell, AdManager.GetNativeBanner(AdZoneType.MenuNativeBanner).AdProvider);
	}

	[Fact]
	public void OnlyARewardedVideoWatchedThroughPays()
	{
		using var game = new GameSession("int\tplay\t5");
		int paid = 0, failed = 0;
		// Nothing has been prepared, so the show runs neither callback.
		AdManager.ShowAdd(AdZoneType.FreeCoin, () => paid++, () => failed++);
		Assert.Equal((0, 0), (paid, failed));

		AdManager.PrepareAdd(AdZoneType.FreeCoin);
		AdManager.ShowAdd(AdZoneType.FreeCoin, () => paid++, () => failed++);
		// TapsellPlus's video is used up; Tapsell, next in ProviderOrder, still holds one.
		AdManager.ShowAdd(AdZoneType.FreeCoin, () => paid++, () => failed++);
		// The rewards are counted only after game.Run lets the session go on, which gives (2, 0)
		// for the two shows.
		Assert.Contains("Tapsell: ad YOUR_FREE_COIN_ZONE_ID watched", game.Run(""));
		Assert.Equal((2, 0), (paid, failed));

		AdManager.PrepareAdd(AdZoneType.Interstitial);
		// An interstitial shown to its end calls neither callback, so the counts stay at (2, 0).
		AdManager.ShowAdd(AdZoneType.Interstitial, () => paid++, () => failed++);
		Assert.Contains(Interstitial, game.Run(""));
		Assert.Equal((2, 0), (paid, failed));

		// The player closes the rewarded video before its end: the store's ad ends without reward.
		AdManager.PrepareAdd(AdZoneType.FreeCoin);
		// An interstitial requested in the free coin zone makes this show end without reward. The
		// failure callback runs at once, with no game.Run, which gives (2, 1).
		TapsellPlusSDK.TapsellPlus.requestInterstitial("YOUR_FREE_COIN_ZONE_ID", zone => { }, error => { });
		AdManager.ShowAdd(AdZoneType.FreeCoin, () => paid++, () => failed++);
		Assert.Equal((2, 1), (paid, failed));

		// TapsellPlus holds only an interstitial: the free coin video comes from Tapsell.
		AdManager.PrepareAdd(AdZoneType.Interstitial);
		AdManager.ShowAdd(AdZoneType.FreeCoin, () => paid++, () => failed++);
		Assert.Contains("Tapsell: ad YOUR_FREE_COIN_ZONE_ID watched", game.Run(""));
		Assert.Equal((3, 1), (paid, failed));
	}
}
