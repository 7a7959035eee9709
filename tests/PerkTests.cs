/*
 * Tests the hint, bullseye and firework perks through a GameSession started at a chosen level with
 * preset coins, charges and tutorial keys. Hinted counts hinted letter cells among all loaded
 * objects. Spent sums coin decreases from Player.OnCoinChanged, so each test measures what a perk
 * cost. A perk uses a stored charge before coins, and when neither is enough it asks about the
 * shop and reveals nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The hint, bullseye and firework buttons of the game panel.
/// </summary>
public class PerkTests
{
	/// <summary>
	/// The count covers every loaded object, active or not.
	/// </summary>
	static int Hinted => EngineHost.LoadedObjects.Select(x => x.GetComponent<UILetterCell>()).Count(x => x != null && x.Hinted);

	static bool Exists(string name) => EngineHost.LoadedObjects.Any(x => x.name == name);

	/// <summary>Coins paid from now on (a hinted coin cell adds one, at random).</summary>
	static System.Func<int> Spent()
	{
		int spent = 0;
		// Only decreases are summed: a change from 500 to 400 adds 100, while any rise adds
		// nothing because Max clamps it to 0.
		Player.OnCoinChanged += (coin, last) => spent += System.Math.Max(0, last - coin);
		// The returned function reads the captured counter when it is called, so it reports the
		// spending up to that moment.
		return () => spent;
	}

	[Fact]
	public void HintAndBullsEyeSpendAChargeFirstThenCoinsAndRevealTheirCell()
	{
		using (var game = new GameSession(GameSession.At(26, "int\tcoin\t500", "int\tHint\t1", "int\tBullsEyeTut\t1")))
		{
			game.Run("tap PlayButton");
			// The counter is attached after PlayButton, so only perk costs from here on are
			// counted.
			var spent = Spent();
			var screen = game.Screen;
			// With one charge the hint button shows the charge count, while the uncharged bullseye
			// shows its coin price of 100.
			Assert.Contains("[HintButton] 1", screen);
			Assert.Contains("[BullsEyeButton] 100", screen);
			Assert.DoesNotContain("FireWorkButton", screen);

			game.Run("tap HintButton");
			Assert.Equal(1, Hinted);
			Assert.Equal(0, spent());
			// Once the charge is used, the hint button shows its coin price of 60, and the charged
			// hint cost no coins.
			Assert.Contains("[HintButton] 60", game.Screen);
			Assert.True(Exists("HintEffect(Clone)"));

			game.Run("tap BullsEyeButton");
			var cells = EngineHost.LoadedObjects.Count(x => x.name == "BullsEyeCell(Clone)" && x.activeInHierarchy);
			// One cell is already hinted, so bullseye offers every cell of the level except that
			// one.
			Assert.Equal(GameManager.Instance.SelectedLevel.Cells.Count - 1, cells);
			game.Find<UnityEngine.UI.Button>("BullsEyeCell(Clone)").onClick.Invoke();
			Assert.Equal(2, Hinted);
			// The uncharged bullseye took 100 coins.
			Assert.Equal(100, spent());
			Assert.True(Exists("BullsEyeEffect(Clone)"));
			game.Run("wait 2");
			Assert.DoesNotContain("یک خانه را انتخاب کنید", game.Screen);
			// The used charge is saved as 0.
			Assert.Contains("int\tHint\t0", game.Saved);
		}
	}

	[Fact]
	public void FireWorkRevealsUpToFiveCellsThenTheAlertSaysNothingIsLeft()
	{
		using (var game = new GameSession(GameSession.At(61, "int\tcoin\t1000", "int\tFireWorkTut\t1")))
		{
			game.Run("tap PlayButton");
			var spent = Spent();
			game.Run("tap FireWorkButton");
			// One firework reveals five cells.
			Assert.Equal(5, Hinted);
			Assert.True(Exists("FireWorkEffect(Clone)"));
			game.Run("tap FireWorkButton", "wait 2");
			Assert.Equal(GameManager.Instance.SelectedLevel.Cells.Count, Hinted);
			// Together, the two fireworks cost 300 coins.
			Assert.Equal(300, spent());

			game.Find<GUIPerkButton>("FireWorkButton").On_Click();
			// With every cell revealed, a further click only shows this alert.
			Assert.Contains("خانه ای برای نمایش موجود نیست", game.Screen);
			game.Run("wait 2");
			// The extra click charged nothing.
			Assert.Equal(300, spent());
		}
	}

	[Fact]
	public void WithoutChargeOrCoinsThePerksOfferTheShopUntilCharged()
	{
		// Thirty coins are below both prices, so both perks fall back to the shop question.
		using (var game = new GameSession(GameSession.At(26, "int\tcoin\t30", "int\tBullsEyeTut\t1")))
		{
			const string question = "سکه شما کافی نیست،آیا مایل هستید از فروشگاه ما دیدن کنید؟";
			game.Run("tap PlayButton", "tap HintButton");
			Assert.Contains(question, game.Screen);
			// NoButton closes the question without opening the shop.
			game.Run("tap NoButton", "tap BullsEyeButton");
			Assert.Contains(question, game.Screen);
			Assert.DoesNotContain("BullsEyeCell", game.Screen);
			game.Run("tap OkButton");
			Assert.Contains("ShopCloseButton", game.Screen);
			Assert.Equal(0, Hinted);
			Assert.Equal(30, Player.Instance.Coin);

			game.Run("tap ShopCloseButton");
			// Charging the perk directly replaces its price with the charge count.
			PerkManager.Instance.ChargeAPerk(PerksType.BullsEye, 2);
			Assert.Contains("[BullsEyeButton] 2", game.Screen);
			game.Run("tap BullsEyeButton", "tap BullsEyeCell(Clone)");
			Assert.Equal(1, Hinted);
			// Each use takes one charge, here from 2 to 1.
			Assert.Contains("[BullsEyeButton] 1", game.Screen);
		}
	}
}
