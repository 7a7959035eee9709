using System;
using System.Linq;
using Xunit;

/// <summary>
/// Save and resume: two starts over the same PlayerPrefs content. Level 10 is ماست, مست, سمت
/// with the bonus words ستم and مات.
/// </summary>
public class SaveTests
{
	static string[] Lines(string saved) => saved.Split('\n', StringSplitOptions.RemoveEmptyEntries);

	[Fact]
	public void QuittingMidLevelAndStartingAgainBringsTheLevelBack()
	{
		string saved;
		UnityEngine.Vector2 hinted;
		using (var first = new GameSession(GameSession.At(10, "int\tHint\t2", "int\tcoin\t30")))
		{
			// Quit right after the hint lands, before any timed save; مست's coin is paid first, so the hint lands on no coin.
			first.Run("tap PlayButton", "drag مست", "drag مات", "wait 1", "tap HintButton", "wait 1");
			hinted = PlayTests.Cells(c => c.Hinted).Single().Position;
			first.Run("quit");
			saved = first.Saved;
		}
		using (var second = new GameSession(Lines(saved)))
		{
			Assert.Contains("[PlayButton] مرحله 10", second.Screen);
			second.Run("tap PlayButton");
			var screen = second.Screen;
			Assert.Contains("[StarButton] 1", screen);
			Assert.Contains("[HintButton] 1", screen);
			Assert.Equal(3, PlayTests.Cells(c => c.CurrentLetterState == LetterState.Claim).Count);
			Assert.Equal(hinted, PlayTests.Cells(c => c.Hinted).Single().Position);
			Assert.Equal(Player.Instance.Coin, int.Parse(Lines(saved).Single(l => l.StartsWith("int\tcoin\t")).Split('\t')[2]));
			second.Run("tap StarButton");
			Assert.Contains("مات", second.Screen);
			second.Run("tap BonusCloseButton", "wait 10");
			// What the second start loaded it saves again: charges, achievement counts, tutorials.
			foreach (var entry in new[] { "int\tunlock\t10", "int\tHint\t1", "int\tHintUse\t1", "int\tPuzzleWordsFound\t1", "int\tBonusWordFound\t1", "int\tHintTut\t1", "int\tsolvedCount\t1", "string\tbonus0\tمات" })
				Assert.Contains(entry, second.Saved);
		}
	}

	[Fact]
	public void ARecordOfAnotherLevelOrOutOfRangeIsNotRestored()
	{
		var record = new[] { "int\tsolvedCount\t1", "int\tsolve0\t0", "int\tbonusCount\t1", "string\tbonus0\tمات", "int\thintCount\t1", "int\thint0\t1" };
		using (var session = new GameSession(GameSession.At(10, record).Select(l => l == "int\tlast\t10" ? "int\tlast\t9" : l).ToArray()))
		{
			session.Run("tap PlayButton");
			Assert.Empty(PlayTests.Cells(c => c.CurrentLetterState == LetterState.Claim || c.Hinted));
			Assert.Empty(GamePlayManager.Instance.AvailableBonusWords);
		}
		using (var session = new GameSession(GameSession.At(10, "int\tsolvedCount\t1", "int\tsolve0\t3", "int\tcoin\t-40")))
		{
			session.Run("tap PlayButton");
			Assert.Empty(GamePlayManager.Instance.SolvedWords);
			Assert.Empty(PlayTests.Cells(c => c.CurrentLetterState == LetterState.Claim));
			Assert.Equal(40, Player.Instance.Coin);
		}
	}
}
