/*
 * Tests that each analytics SDK prints the events Analytics sends it. A game started at level 41
 * logs its start, the free coins video, a hint spend and the level's progression start and
 * completion. Daily and event levels are named after their type and log no progression.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The analytics stand-ins print what Analytics sends them.
/// </summary>
public class AnalyticsTests
{
	[Fact]
	public void GameLevelCoinPerkAndAdEventsArePrinted()
	{
		// The start event is printed once by AppMetrica and once by Metrix, both in the output of
		// session start.
		using var game = new GameSession(GameSession.At(41, "int\tcoin\t120"));
		Assert.Contains("AppMetrica: Event Game_Start", game.StartOutput);
		Assert.Contains("Metrix: Event gmvcp Game_Start=Game_Start", game.StartOutput);

		// The video logs its prepare and its show, and a coin source of 50.
		var video = game.Run("tap FreeCoinsButton", "tap WatchButton");
		Assert.Contains("GameAnalytics: Custom dimension 01 FreeCoin_Prepare", video);
		Assert.Contains("AppMetrica: Event FreeCoin_Show", video);
		Assert.Contains("GameAnalytics: Resource Source Coin 50 Coin:Coin", video);

		// A hint costs 60 coins, which shows as a resource sink. Level 41 is named with the season
		// and stage in its progression lines.
		var start = game.Run("tap PlayButton", "tap HintButton");
		Assert.Contains("GameAnalytics: Progression Start Sesaon1_Stage3_Level41", start);
		Assert.Contains("AppMetrica: Event Level_41_Initialize", start);
		Assert.Contains("GameAnalytics: Resource Sink Coin 60 Coin:Coin", start);
		// Only the parts around the perk name are fixed; the regex lets any text stand around
		// Hint.
		Assert.Matches("AppMetrica: Event Perk_.*Hint.*_Activated", start);

		Assert.Contains("GameAnalytics: Progression Complete Sesaon1_Stage3_Level41", game.Solve());
	}

	[Fact]
	public void DailyAndEventLevelsAreNamedByTheirTypeWithoutProgression()
	{
		using var game = new GameSession("int\tplay\t5", "int\tunlock\t81");
		var daily = game.Run("tap DailyStartButton");
		Assert.Contains("AppMetrica: Event Level_" + GameManager.Instance.SelectedLevel.LevelNumber + "_InitializeDaily", daily);
		Assert.DoesNotContain("Progression", daily);
		// Two back taps return to the menu before the event board's button is tapped.
		var ev = game.Run("tap BackButton", "tap BackButton", "tap EventShowButton", "tap EventLevel1");
		Assert.Contains("AppMetrica: Event Level_1_InitializeEvent", ev);
		Assert.DoesNotContain("Progression", ev);
	}
}
