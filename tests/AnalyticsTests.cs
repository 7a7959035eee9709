using System.Linq;
using Xunit;

/// <summary>
/// J21: the analytics stand-ins print what Analytics sends them.
/// </summary>
public class AnalyticsTests
{
	[Fact]
	public void GameLevelCoinPerkIapAndAdEventsArePrinted()
	{
		using var game = new GameSession("int\tplay\t5", "int\tunlock\t41", "int\tcoin\t100");
		Assert.Contains("AppMetrica: Event Game_Start", game.StartOutput);
		Assert.Contains("Metrix: Event gmvcp Game_Start=Game_Start", game.StartOutput);

		var unpaid = game.Run("tap ShopButton", "tap کیسه سکه 9000 تومان");
		Assert.Contains("AppMetrica: Event coin_small_Requested", unpaid);
		Assert.DoesNotContain("Revenue", unpaid);
		BazaarPlugin.BazaarIAB.PayNextPurchase("inapp", "۹۰۰۰۰");
		var paid = game.Run("tap کیسه سکه 9000 تومان", "tap ShopCloseButton");
		Assert.Contains("AppMetrica: Revenue 90000 IRR", paid);
		Assert.Contains("GameAnalytics: Business IRR 90000 IAP:coin_small", paid);
		Assert.Contains("Metrix: Revenue qmmic 90000", paid);

		var video = game.Run("tap FreeCoinsButton", "tap WatchButton");
		Assert.Contains("GameAnalytics: Custom dimension 01 FreeCoin_Prepare", video);
		Assert.Contains("AppMetrica: Event FreeCoin_Show", video);
		Assert.Contains("GameAnalytics: Resource Source Coin " + Player.Instance.Coin, video);

		var start = game.Run("tap PlayButton", "tap HintButton");
		Assert.Contains("GameAnalytics: Progression Start Sesaon1_Stage3_Level41", start);
		Assert.Contains("AppMetrica: Event Level_41_Initialize", start);
		Assert.Matches("GameAnalytics: Resource Sink Coin [0-9]+ Coin:Coin", start);
		Assert.Matches("AppMetrica: Event Perk_.*Hint.*_Activated", start);

		var complete = game.Run(Content.CrossPuzzle(41).Words.Select(w => "drag " + w.Text).Append("wait 10").ToArray());
		Assert.Contains("GameAnalytics: Progression Complete Sesaon1_Stage3_Level41", complete);
		Assert.Contains("Metrix: Event gmvcp Level_41_Complete=Level_41_Complete", complete);
		Assert.Contains("AppMetrica: Event Interstitial_Prepare", complete);
	}

	[Fact]
	public void DailyAndEventLevelsAreNamedByTheirTypeWithoutProgression()
	{
		using var game = new GameSession("int\tplay\t5", "int\tunlock\t81");
		var daily = game.Run("tap DailyStartButton");
		Assert.Contains("AppMetrica: Event Level_" + GameManager.Instance.SelectedLevel.LevelNumber + "_InitializeDaily", daily);
		Assert.DoesNotContain("Progression", daily);
		var ev = game.Run("tap BackButton", "tap BackButton", "tap EventShowButton", "tap EventLevel1");
		Assert.Contains("AppMetrica: Event Level_1_InitializeEvent", ev);
		Assert.DoesNotContain("Progression", ev);
	}
}
