/*
 * Tests the daily challenge and the daily gift with sessions unlocked past the level-80 limit.
 * Daily progress is read from the saved lines under keys made of the Shamsi year and the day of
 * the year. The gift depends on the DialyTime epoch value of the last claim. LastAlert reads the
 * text of the alert on screen, so each test can check which message a tap produced.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// The daily challenge and the daily gift.
/// </summary>
public class DailyTests
{
	/// <summary>The text of the last alert shown (alerts go back to their pool after two seconds).</summary>
	public static string LastAlert(GameSession game)
	{
		// Takes every UIAlert among the loaded objects, in load order.
		var alerts = UnityEngine.EngineHost.LoadedObjects.Select(o => o.GetComponent<UIAlert>()).Where(a => a != null).ToList();
		// Prefers the last active alert. With none active it falls back to the first alert's text,
		// and with no UIAlert loaded at all alerts[0] throws.
		return (alerts.LastOrDefault(a => a.gameObject.activeSelf) ?? alerts[0]).AlertText.text;
	}

	[Fact]
	public void TodaysChallengeIsPlayedFinishedAndShownInItsMonth()
	{
		using (var game = new GameSession("int\tplay\t5", "int\tunlock\t81"))
		{
			DailyLevel finished = null;
			DailyChalengeManager.OnDailyLevelFinished += x => finished = x;
			var shamsi = DateTimeFarsi.DateTimeShamsi.Now;
			var today = DailyChalengeManager.Instance.Today;
			// Today's level number is the Shamsi day of the year, so day 1 of Farvardin is level
			// 1.
			Assert.Equal(shamsi.DayOfYear, today.LevelNumber);
			Assert.Contains("      " + today.NameOFLevel + "\n      [DailyStartButton] شروع", game.Screen);

			game.Run("tap DailyStartButton");
			Assert.Same(today, GameManager.Instance.SelectedLevel);
			game.Solve();
			var month = DailyChalengeManager.Instance.CurrentMonth;
			Assert.Contains("روز " + today.Day + " تمام شد", game.Screen);
			// Finishing shows that the day is over and a count of 1 against the month's open
			// levels.
			Assert.Contains("1/" + month.AvailableLevel.Count, game.Screen);

			game.Run("tap NextLevelButton");
			Assert.Same(today, finished);
			Assert.Equal(Panels.DailyChalenge, GUIManager.Instance.CurrentPanel);
			Assert.Contains("[Day" + today.Day + "] " + today.Day + " تمام", game.Screen);
			// The completion is saved as year, dash, day of the year and complete: year Y and day
			// of year 45 give Y-45complete set to 1.
			Assert.Contains(shamsi.Year + "-" + today.LevelNumber + "complete\t1", game.Saved);
			game.Run("tap Day" + today.Day);
			// Tapping a finished day starts nothing and alerts that the level is already finished.
			Assert.Equal("شما این مرحله را به پایان رسانده اید", LastAlert(game));
			if (month.PreviousAvailable)
			{
				game.Run("tap PreviousMonthButton");
				var previous = DailyChalengeManager.Instance.GetMonth(month.MonthType - 1);
				// The previous month shows its name, the year and 0 done out of its open levels,
				// with no lock text.
				Assert.Contains("    " + previous.MonthType.Name() + "\n    " + shamsi.Year + "\n    0/" + previous.AvailableLevel.Count, game.Screen);
				Assert.DoesNotContain("قفل", game.Screen);
				game.Run("tap NextMonthButton");
			}
			// On the year's last day no day is still to come.
			if (today.Day < month.Levels.Count || month.NextAvailable)
			{
				// Takes the next day in this month, or day 1 of the next month when today is the
				// month's last day. Either one alerts that the level is not open yet.
				game.Run(today.Day < month.Levels.Count ? new[] { "tap Day" + (today.Day + 1) } : new[] { "tap NextMonthButton", "tap Day1" });
				Assert.Equal("این مرحله هنوز باز نشده است", LastAlert(game));
			}
			Assert.Equal(Panels.DailyChalenge, GUIManager.Instance.CurrentPanel);
			// Farvardin, the first month, has no previous month, and Esfand, the last, has no next
			// one.
			Assert.False(DailyChalengeManager.Instance.GetMonth(Month.Farvardin).PreviousAvailable);
			Assert.False(DailyChalengeManager.Instance.GetMonth(Month.Esfand).NextAvailable);
		}
	}

	[Fact]
	public void DailyBoardIsLockedUpToLevelEighty()
	{
		using (var game = new GameSession("int\tplay\t5", "int\tunlock\t80"))
		{
			// At unlock 80 the board shows that it opens from level 81, and it has no start
			// button.
			Assert.Contains("از مرحله ۸۱ باز می شود", game.Screen);
			Assert.DoesNotContain("[DailyStartButton]", game.Screen);
		}
	}

	/// <summary>
	/// Daily progress is stored under the year: last year's record of a day is not read back, and
	/// days after today are not written. A daily level keeps its own record apart from the normal
	/// level in play, and it is resumed after a restart.
	/// </summary>
	[Fact]
	public void DailyProgressIsKeptPerYearApartFromTheNormalLevel()
	{
		var year = DateTimeFarsi.DateTimeShamsi.Now.Year;
		string saved;
		// Seeds day 1 as complete under last year's key and day 2 under this year's key. Only the
		// key for the current year is read back.
		using (var game = new GameSession("int\tplay\t5", "int\tunlock\t81", "int\t" + (year - 1) + "-1complete\t1", "int\t" + year + "-2complete\t1"))
		{
			var manager = DailyChalengeManager.Instance;
			Assert.False(manager.GetLevelWiyhNumber(1).IsPassed);
			Assert.True(manager.GetLevelWiyhNumber(2).IsPassed);
			var today = manager.Today;
			// Finds a word in today's daily, backs out and plays the normal level. Level 81 shows
			// no solved word, so daily words stay apart from it.
			game.Run("tap DailyStartButton", "drag " + today.Words[0].ToText(), "tap BackButton", "tap PlayButton");
			Assert.Equal(81, GameManager.Instance.SelectedLevel.LevelNumber);
			Assert.Empty(GamePlayManager.Instance.SolvedWords);
			saved = game.Saved;
			// Today's solved count is saved under its year key, nothing is written for the day
			// after, and the normal level's count stays at 0.
			Assert.Contains(year + "-" + today.LevelNumber + "SC\t1", saved);
			Assert.DoesNotContain(year + "-" + (today.LevelNumber + 1) + "SC", saved);
			Assert.Contains("solvedCount\t0", saved);
		}
		using (var again = new GameSession(saved.Split('\n')))
		{
			again.Run("tap DailyStartButton");
			// After a restart, today's daily resumes with the one word found before.
			Assert.Single(GamePlayManager.Instance.SolvedWords);
		}
	}

	[Fact]
	public void ADayAfterTheLastClaimAGiftIsPickedGrantedShownAndRemindedOf()
	{
		// The last claim was a day and a minute ago, which is just past the one-day wait.
		var claimed = DateTime.Now.AddDays(-1).AddMinutes(-1).ToEpochTime();
		using (var game = new GameSession("int\tplay\t5", "int\tunlock\t81", "int\tDialyTime\t" + claimed))
		{
			Reward gift = null;
			DailyGiftManager.OnDailyGiftClaimed += x => gift = x;
			// The menu offers three gifts to choose from.
			Assert.Contains("هدیه روزانه، یکی را انتخاب کنید\n    [Gift1]\n    [Gift2]\n    [Gift3]", game.Screen);

			var output = game.Run("tap Gift2");
			Assert.NotNull(gift);
			// Claiming schedules the ready-reward notification for tomorrow, with the date in
			// yyyy-MM-dd format.
			Assert.Contains("(جایزه روزانه شما آماده است) scheduled for " + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), output);
			// A coin reward card shows only the amount, and any other reward shows the amount and
			// its name.
			Assert.Contains("[RewardCard] " + (gift.TypeOfGift == RewardType.Coin ? gift.Amount.ToString() : gift.Amount + " " + gift.Name), game.Screen);
			if (gift.TypeOfGift == RewardType.Coin)
				Assert.Equal(gift.Amount, Player.Instance.Coin);
			else
				Assert.Contains("int\t" + (gift.TypeOfGift == RewardType.Firework ? "FireWork" : gift.TypeOfGift.ToString()) + "\t" + gift.Amount, game.Saved);
			// The claim overwrites DialyTime, so the old claim time is gone from the saved lines.
			Assert.DoesNotContain("DialyTime\t" + claimed, game.Saved);

			// Going to another panel and back to the menu does not offer the gift again.
			game.Run("wait 3", "tap LevelsButton", "tap BackButton");
			Assert.Equal(Panels.Menu, GUIManager.Instance.CurrentPanel);
			Assert.DoesNotContain("[Gift1]", game.Screen);
		}
	}

	/// <summary>
	/// Under a day since the last claim there is no gift; a claim offers only coins and the
	/// rewards of unlocked perks.
	/// </summary>
	[Fact]
	public void GiftsWaitADayAndOfferOnlyUnlockedPerks()
	{
		// One minute is still missing from a full day, so no gift is offered.
		var claimed = DateTime.Now.AddDays(-1).AddMinutes(1).ToEpochTime();
		using (var game = new GameSession("int\tplay\t5", "int\tunlock\t2", "int\tDialyTime\t" + claimed))
		{
			Assert.False(DailyGiftManager.Instance.DailyGiftAvalable());
			Assert.DoesNotContain("[Gift1]", game.Screen);
			for (int i = 0; i < 10; i++)
				Assert.Equal(RewardType.Coin, DailyGiftManager.Instance.ClaimReward().TypeOfGift);
			Assert.Equal(500, Player.Instance.Coin);
		}
	}
}
