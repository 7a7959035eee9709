/*
 * Tests achievements by playing a GameSession. Each session is seeded with tab-separated type, key
 * and value lines, which are the same lines game.Saved gives back. A test taps buttons by name,
 * reads the text form of the screen and restarts from the saved lines to check what is kept. Get
 * and Stars give the tests access to one achievement's count and to the stars of all cards on
 * screen.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AchivmentTests
{
	/// <summary>
	/// First throws InvalidOperationException when no achievement has the type, so a missing type
	/// fails the test loudly.
	/// </summary>
	static Achivment Get(AchivmnetType type) => AchivmentManager.Instance.Achivments.First(x => x.Type == type);

	/// <summary>
	/// Counts the star character over the whole screen text, so this is the total for every shown
	/// card, not for one card.
	/// </summary>
	static int Stars(string screen) => screen.Count(c => c == '★');

	[Fact]
	public void AReachedGoalAlertsAndItsClaimPaysAStarThatIsKept()
	{
		string[] saved;
		// Unlock and last at 5 mean the reach-level-5 goal is already met at start, and coin 100
		// is the base for the reward sum.
		using (var game = new GameSession("int\tplay\t2", "int\tunlock\t5", "int\tlast\t5", "int\tcoin\t100"))
		{
			// The " !" after the label marks a claimable achievement on the menu button before the
			// window is opened.
			Assert.Contains("[AchivmentButton] دستاوردها !", game.Screen);
			game.Run("tap AchivmentButton");
			var screen = game.Screen;
			// Once the window is open the mark is gone, and the label ends right after the word.
			Assert.Contains("[AchivmentButton] دستاوردها\n", screen);
			// Expects one card for each AchivmnetType value, counted over every loaded object, so
			// any extra UIAchivmentCard anywhere would break the count.
			Assert.Equal(Enum.GetValues(typeof(AchivmnetType)).Length, EngineHost.LoadedObjects.Count(x => x.GetComponent<UIAchivmentCard>() != null));
			// The reached goal is the first card, with its claim button.
			Assert.Matches(@"دستاوردها\n\s+مرحله ها\n\s+رسیدن به مرحله 5\n\s+5/5\n\s+20\n\s+\[ClaimButton\] دریافت\n", screen);

			// The claim shows a RewardCard of 20 and adds it to the seeded coins, 100 + 20 = 120.
			// The card then moves on to its next goal, level 25 with reward 50, and its progress
			// reads 5/25.
			game.Run("tap ClaimButton");
			screen = game.Screen;
			Assert.Contains("[RewardCard] 20", screen);
			Assert.Equal(120, Player.Instance.Coin);
			Assert.Matches(@"مرحله ها\n\s+رسیدن به مرحله 25\n\s+5/25\n\s+50\n\s+★\n", screen);
			Assert.Equal(1, Stars(screen));
			// No other goal is reached, so no claim button is left on any card.
			Assert.DoesNotContain("[ClaimButton]", screen);
			// RemoveEmptyEntries drops blank lines, such as the one a trailing newline leaves,
			// before the lines seed the next session.
			saved = game.Saved.Split('\n', StringSplitOptions.RemoveEmptyEntries);
		}
		// After a restart the button has no mark, and the card still shows its second goal and its
		// one star.
		using (var again = new GameSession(saved))
		{
			Assert.Contains("[AchivmentButton] دستاوردها\n", again.Screen);
			again.Run("tap AchivmentButton");
			Assert.Contains("رسیدن به مرحله 25", again.Screen);
			Assert.Equal(1, Stars(again.Screen));
		}
	}

	[Fact]
	public void WordsBonusWordsCoinsDailyLevelsMonthsAndGiftsAreCounted()
	{
		using (var game = new GameSession("int\tplay\t2", "int\tunlock\t5", "int\tlast\t5", "int\tcoin\t100"))
		{
			// The four-letter word counts as a puzzle word. The three-letter word counts as a
			// bonus word, and dragging it a second time leaves the bonus count at 1.
			game.Run("tap PlayButton", "drag پوست", "drag سوپ", "drag سوپ");
			Assert.Equal(1, Get(AchivmnetType.PuzzleWordsFound).Number);
			Assert.Equal(1, Get(AchivmnetType.Found4LettersPuzzleWord).Number);
			Assert.Equal(0, Get(AchivmnetType.Found3LettersPuzzleWord).Number);
			Assert.Equal(1, Get(AchivmnetType.BonusWordFound).Number);
			Assert.Equal(1, Get(AchivmnetType.Found3LettersBonusWord).Number);

			// Only gains count as coins got.
			var coins = Get(AchivmnetType.GetCoin).Number;
			// Paying 60 and then gaining 30 raises the coin count by exactly 30, so spending never
			// lowers it.
			Player.Instance.Pay(60);
			Player.Instance.AddCoin(30);
			Assert.Equal(coins + 30, Get(AchivmnetType.GetCoin).Number);

			// Takes the first month that has open levels. Completing each of them counts that many
			// daily levels and one finished month.
			var month = DailyChalengeManager.Instance.Challenges.First(x => x.AvailableLevel.Count > 0);
			foreach (var level in month.AvailableLevel)
				level.Complete();
			Assert.Equal(month.AvailableLevel.Count, Get(AchivmnetType.CompleteDailyLevel).Number);
			Assert.Equal(1, Get(AchivmnetType.CompeletDailyMonth).Number);
			// The months are counted again from the challenges, but never lowered.
			Get(AchivmnetType.CompeletDailyMonth).Change(3);
			// Completing a level again makes the months be counted anew, which gives 1, yet the 3
			// set just before is kept.
			month.AvailableLevel[0].Complete();
			Assert.Equal(3, Get(AchivmnetType.CompeletDailyMonth).Number);

			// ClaimReward called directly, with no UI, still counts one collected gift.
			DailyGiftManager.Instance.ClaimReward();
			Assert.Equal(1, Get(AchivmnetType.ColloctDailyGift).Number);
		}
	}

	[Fact]
	public void ThreeClaimsCompleteAnAchievementWhichThenGoesLast()
	{
		// This session has no unlock line, so the menu button starts without the claim mark.
		using (var game = new GameSession("int\tplay\t2", "int\tcoin\t100"))
		{
			Assert.Contains("[AchivmentButton] دستاوردها\n", game.Screen);
			// Change(20) puts hint use at 20, and the mark appears on the menu button with no tap.
			Get(AchivmnetType.HintUse).Change(20);
			Assert.Contains("[AchivmentButton] دستاوردها !", game.Screen);
			// Opens the window and claims twice. That gives two stars, and the card then shows its
			// use-20-hints goal.
			game.Run("tap AchivmentButton", "tap ClaimButton", "tap ClaimButton");
			Assert.Equal(2, Stars(game.Screen));
			Assert.Contains("20 راهنما استفاده کن", game.Screen);
			game.Run("tap ClaimButton");
			// The three claims pay 170 coins together, so the seeded 100 becomes 270.
			Assert.Equal(270, Player.Instance.Coin);
			Assert.Equal(3, Stars(game.Screen));
			Assert.True(Get(AchivmnetType.HintUse).IsCompleted());
			// A completed card is moved to the end of ContentParent, with its claim button hidden
			// and its completed layout shown.
			var cards = game.Find<UIAchivmentWindow>().ContentParent;
			var last = cards.GetChild(cards.childCount - 1).GetComponent<UIAchivmentCard>();
			Assert.Equal(AchivmnetType.HintUse, last.Achivment.Type);
			Assert.False(last.ClaimButton.activeSelf);
			Assert.True(last.CompleteLayout.activeSelf);
			Assert.Contains("int\tHintUseP03\t1", game.Saved);
		}
	}
}
