/*
 * Runs the level-1 word tutorials, the three perk tutorials and the bonus-word tutorial through
 * GameSession. Each test checks the prompt text on screen and the finished flags, read back
 * through TutorialSaveManager or the prefs file.
 */
using Xunit;

/// <summary>
/// The tutorials of level 1, the perk levels and the first bonus word.
/// </summary>
public class TutorialTests
{
	const string Elm = "با کشیدن انگشت روی حروف، کلمه «علم» را بسازید";
	const string Amal = "حالا کلمه «عمل» را بسازید";

	static bool Done(Tutorials tutorial) => TutorialSaveManager.Instance.GetTutorialData(tutorial);

	[Fact]
	public void LevelOneTeachesElmThenAmalAndKeepsBothFinished()
	{
		using (var game = new GameSession())
		{
			Assert.Contains(Elm, game.Screen);
			game.Run("drag علم");
			Assert.DoesNotContain(Elm, game.Screen);
			Assert.Contains(Amal, game.Screen);
			game.Run("drag عمل");
			Assert.DoesNotContain(Amal, game.Screen);
			Assert.Contains("int\tElmTut\t1", game.Saved);
			Assert.Contains("int\tAmalTut\t1", game.Saved);
		}
	}

	[Fact]
	public void ElmSkipsAmalWhenAmalIsSolvedFirst()
	{
		using (var game = new GameSession())
		{
			// Solving the second word first leaves the first prompt up and AmalTut unfinished.
			// Solving علم afterwards marks both finished without the Amal prompt ever showing.
			game.Run("drag عمل");
			Assert.Contains(Elm, game.Screen);
			Assert.False(Done(Tutorials.AmalTut));
			game.Run("drag علم");
			Assert.DoesNotContain(Amal, game.Screen);
			Assert.True(Done(Tutorials.ElmTut));
			Assert.True(Done(Tutorials.AmalTut));
		}
	}

	/// <summary>Each perk tutorial's button uses its perk and finishes it.</summary>
	[Theory]
	[InlineData(6, Tutorials.HintTut, "HintTutorialButton", "با راهنما یک حرف از جدول نمایان می شود")]
	[InlineData(26, Tutorials.BullsEyeTut, "BullsEyeTutorialButton", "با دوربین هر خانه ای را که بخواهید باز کنید")]
	[InlineData(61, Tutorials.FireWorkTut, "FireWorkTutorialButton", "آتش بازی چند خانه را با هم باز می کند")]
	public void PerkTutorialsStartOnTheirLevelAndFinishByUsingThePerk(int level, Tutorials tutorial, string button, string text)
	{
		// The 500 coins pay for the perk, and the level number alone selects which perk tutorial
		// appears.
		using (var game = new GameSession("int\tplay\t2", "int\tcoin\t500", "int\tunlock\t" + level, "int\tlast\t" + level))
		{
			game.Run("tap PlayButton");
			Assert.Contains(text, game.Screen);
			game.Run("tap " + button);
			Assert.DoesNotContain(text, game.Screen);
			Assert.True(Done(tutorial));
			// Using a perk either spends coins or, for BullsEye, leaves the game waiting for a
			// cell to be picked.
			Assert.True(Player.Instance.Coin < 500 || game.Screen.Contains("BullsEyeCell"));
		}
	}

	[Fact]
	public void BonusWordTutorialComesWithTheFirstBonusWordOnlyOnceAcrossARestart()
	{
		const string text = "کلمات اضافه اینجا جمع می شوند و سکه می دهند";
		string saved;
		// HintTut is preset so that the hint tutorial on level 6 does not take the screen before
		// the bonus word.
		using (var game = new GameSession("int\tplay\t2", "int\tunlock\t6", "int\tlast\t6", "int\tHintTut\t1"))
		{
			game.Run("tap PlayButton");
			Assert.DoesNotContain("HintTutorialButton", game.Screen);
			game.Run("drag بام", "wait 1");
			Assert.Contains(text, game.Screen);
			game.Run("tap BonusWordTutorialButton");
			Assert.Contains("[BonusCloseButton]", game.Screen);
			game.Run("tap BonusCloseButton", "drag رام");
			Assert.DoesNotContain(text, game.Screen);
			game.Run("wait 10");
			saved = game.Saved;
		}
		// The second session starts from the first one's saved prefs, so the finished flag must
		// survive a restart, and the next bonus word brings no prompt.
		using (var game = new GameSession(saved.Split('\n')))
		{
			game.Run("tap PlayButton", "drag ابر");
			Assert.True(Done(Tutorials.BonusWordsTut));
			Assert.DoesNotContain(text, game.Screen);
		}
	}
}
