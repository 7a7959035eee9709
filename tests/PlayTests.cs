/*
 * Plays levels through a GameSession, where a "drag" command spells a word on the letter wheel.
 * The tests check claimed grid cells, coins, bonus words, the results GamePlayManager reports for
 * each checked word, the end-level screen and the scenery. The helpers scan
 * EngineHost.LoadedObjects for active UILetterCell and GUILetter components, so each check reads
 * the live scene. Solve finishes the current level, after which NextLevelButton leads on. Hype is
 * read from the screen text, and the shake is read from the stage background's Animator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Playing a level from the menu: words, bonus words, finishing, shuffle, backgrounds and hype.
/// Level 5 is پوست, سوت (a coin on its ت), پست, with the bonus words سوپ and توپ;
/// level 10 is ماست, مست (coin), سمت; level 20, a stage's last, is نسیم, سیم, نیم.
/// </summary>
public class PlayTests
{
	/// <summary>
	/// The helper is public so the save tests reuse it, and only active objects are scanned, so
	/// cells of a hidden level do not count.
	/// </summary>
	public static List<UILetterCell> Cells(Func<UILetterCell, bool> which) =>
		EngineHost.LoadedObjects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<UILetterCell>()).Where(c => c != null && which(c)).ToList();

	static List<UILetterCell> Claimed() => Cells(c => c.CurrentLetterState == LetterState.Claim);

	/// <summary>
	/// Only whole lines equal to text after trimming are counted, so the same word inside a longer
	/// line is not.
	/// </summary>
	static int Lines(string screen, string text) => screen.Split('\n').Count(l => l.Trim() == text);

	static List<GUILetter> Wheel() =>
		EngineHost.LoadedObjects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<GUILetter>()).Where(l => l != null).ToList();

	/// <summary>
	/// Any HypeType name appearing anywhere on the screen counts as a hype.
	/// </summary>
	static bool Hyped(string screen) => Enum.GetNames(typeof(HypeType)).Any(screen.Contains);

	/// <summary>
	/// First throws when no background of that stage is loaded, so this helper is only called once
	/// the forest scenery is shown.
	/// </summary>
	static bool Shaken() => EngineHost.LoadedObjects.First(o => o.name == "BackGround جنگل").GetComponent<Animator>().GetBool("shake");

	/// <summary>The wheel letters in the order the screen lists them (below the title, before any cell is filled).</summary>
	static string WheelOnScreen(GameSession session) =>
		string.Concat(session.Screen.Split('\n').SkipWhile(l => !l.Contains("مرحله")).Skip(1).TakeWhile(l => l.Trim().Length == 1).Select(l => l.Trim()));

	[Fact]
	public void GridWordsFillTheirCellsAndPayTheirCoinAndCheckedWordsGiveTheirResultsInOrderOfPrecedence()
	{
		using var session = new GameSession(GameSession.At(5));
		var results = new List<WordCheckResault>();
		// Results are collected in the order the words are checked.
		GamePlayManager.OnCreatedWordChecked += (result, word, dictionaryWord) => results.Add(result);
		// One sequence is not a word and the other is too short, so both are false and nothing is
		// claimed.
		session.Run("tap PlayButton", "drag تسپ", "drag سو", "wait 1");
		Assert.Empty(Claimed());
		session.Run("drag پوست", "wait 1");
		// The first word fills the cells at x 1 to 4.
		Assert.Equal(new[] { 1, 2, 3, 4 }, Claimed().Select(c => (int)c.Position.x).OrderBy(x => x));
		session.Run("drag پوست", "drag سوپ", "drag سوپ", "drag سوت", "wait 2");
		// The sequence is two false words, then a puzzle word, its repeat, a bonus word, its
		// repeat, and finally the coin word.
		Assert.Equal(new[] { WordCheckResault.False, WordCheckResault.False, WordCheckResault.CorrectPuzzle, WordCheckResault.FindInPuzzle, WordCheckResault.CorrectBonus, WordCheckResault.FindInBonus, WordCheckResault.CorrectPuzzle }, results);
		// The four cells plus two new cells of the coin word make six, because the coin word
		// shares one cell with the first word.
		Assert.Equal(6, Claimed().Count);
		// Claiming the coin cell pays one coin.
		Assert.Equal(1, Player.Instance.Coin);
		// The coin counter shows its value on a line of its own.
		Assert.Contains("\n    1\n", session.Screen);
		// پست is left: its three cells carry the remain mark.
		Assert.Equal(3, Lines(session.Screen, "؟"));
		// The found bonus words hold the bonus word once, although it was entered twice.
		Assert.Equal(new List<string> { "سوپ" }, GamePlayManager.Instance.AvailableBonusWords);

		// A word whose cells are all claimed already counts as found, not as a fresh solve.
		var past = GameManager.Instance.SelectedLevel.Words[2];
		// SolveACell claims every cell of the third word directly, without using the wheel.
		past.CellLetters.ForEach(GUICrossPuzzle.Instance.SolveACell);
		session.Run("drag پست");
		Assert.Equal(WordCheckResault.FindInPuzzle, results.Last());
		// Even when the result says found, the word is still added to SolvedWords.
		Assert.Contains(past, GamePlayManager.Instance.SolvedWords);
	}

	[Fact]
	public void ReenteringTheLetterBeforeTheLastUndoesItAndItsLine()
	{
		using var session = new GameSession(GameSession.At(5));
		session.Run("tap PlayButton");
		// The wheel is read once after play, so later lookups use the same letter objects.
		var wheel = Wheel();
		GUILetter Letter(string l) => wheel.First(x => x.Letter.ToString() == l);
		// Three letters give three lines, so each added letter owns one line.
		int Drawn() => EngineHost.LoadedObjects.Count(o => o.activeInHierarchy && o.GetComponent<DrawingLine>() != null);
		Letter("پ").OnBeginDrag();
		Letter("و").OnPointerEnter();
		Letter("س").OnPointerEnter();
		Assert.Equal("پوس", GamePlayManager.Instance.CreatedWord);
		Assert.Equal(3, Drawn());
		// Entering a letter already in the word, other than the one before the last, changes
		// nothing.
		Letter("پ").OnPointerEnter();
		Assert.Equal("پوس", GamePlayManager.Instance.CreatedWord);
		// و is the letter before the last, so entering it drops س and its line: "پوس" becomes "پو"
		// and three lines become two.
		Letter("و").OnPointerEnter();
		Assert.Equal("پو", GamePlayManager.Instance.CreatedWord);
		Assert.Equal(2, Drawn());
		Assert.False(Letter("س").IsAdded);
		int checks = 0;
		GamePlayManager.OnCreatedWordChecked += (result, word, dictionaryWord) => checks++;
		// Ending the drag removes every line and clears the marks on all letters.
		Letter("و").OnEndDrag();
		Assert.Equal(0, Drawn());
		Assert.DoesNotContain(wheel, x => x.IsAdded);
		// An end without a begin checks nothing.
		Letter("و").OnEndDrag();
		session.Run("wait 1");
		// Only the end that had a begin produced a check.
		Assert.Equal(1, checks);
		Assert.Equal(string.Empty, GamePlayManager.Instance.CreatedWord);
		// The short word was checked but claimed no cell.
		Assert.Empty(Claimed());
	}

	[Fact]
	public void ABonusWordIsCountedListedAndRefusedTwice()
	{
		using var session = new GameSession(GameSession.At(5));
		session.Run("tap PlayButton", "drag سوپ", "wait 1");
		// The star button counts found bonus words.
		Assert.Contains("[StarButton] 1", session.Screen);
		session.Run("tap StarButton");
		Assert.Equal(1, Lines(session.Screen, "سوپ"));
		session.Run("tap BonusCloseButton");
		session.Run("drag سوپ");
		// A repeated bonus word shows a notice, and the count stays at 1.
		Assert.Contains("این کلمه قبلا اضافه شده", session.Screen);
		Assert.Contains("[StarButton] 1", session.Screen);
		Assert.Empty(Claimed());

		// Fewer bonus words on the next level, then more: the window lists each once.
		session.Run("drag توپ", "tap StarButton", "tap BonusCloseButton");
		// Level 5 is solved here with two bonus words found.
		session.Solve();
		// On the next level the window is opened after one bonus word and again after three, so
		// stale or repeated entries would show up.
		session.Run("tap NextLevelButton", "wait 2", "drag بام", "tap StarButton", "tap BonusCloseButton", "drag رام", "drag ابر", "wait 1", "tap StarButton");
		Assert.All(new[] { "بام", "رام", "ابر" }, x => Assert.Equal(1, Lines(session.Screen, x)));
	}

	[Fact]
	public void FinishingALevelPaysTheStarsAndOpensTheNextOne()
	{
		using var session = new GameSession(GameSession.At(5));
		// One bonus word is found before solving.
		session.Run("tap PlayButton", "drag سوپ");
		session.Solve();
		var screen = session.Screen;
		Assert.Contains("مرحله 5 تمام شد", screen);
		Assert.Contains("5/20", screen);
		Assert.Contains("[NextLevelButton] مرحله 6", screen);
		// After the level's pay, the player has two coins.
		Assert.Equal(2, Player.Instance.Coin);
		session.Run("tap NextLevelButton");
		Assert.Contains("مرحله 6", session.Screen);
		// Unlocking advances to 6, and this is also written to the saved preferences.
		Assert.Equal(6, Player.Instance.UnlockedLevel);
		Assert.Contains("int\tunlock\t6", session.Saved);
		// The new level starts with no claimed cells.
		Assert.Empty(Claimed());
	}

	[Fact]
	public void TheStagesLastLevelClaimsItsGiftBeforeTheNextLevel()
	{
		using var session = new GameSession(GameSession.At(20));
		session.Run("tap PlayButton");
		// Level 20 ends its stage, so the next button first claims the stage gift.
		session.Solve();
		Assert.Contains("هدیه پایان بخش", session.Screen);
		Assert.Contains("[NextLevelButton] دریافت", session.Screen);
		session.Run("tap NextLevelButton");
		// The gift is paid when the button is tapped, which brings the coins to 101.
		Assert.Equal(101, Player.Instance.Coin);
		// The next level appears only after the wait.
		session.Run("wait 2");
		Assert.Contains("مرحله 21", session.Screen);
		Assert.Equal(21, Player.Instance.UnlockedLevel);
	}

	[Fact]
	public void TheGamesLastLevelFinishedSaysNoLevelIsLeft()
	{
		// LevelCount is the number of the last level, so finishing it leaves nothing to open.
		using var session = new GameSession(GameSession.At(LoginScene.LevelCount));
		session.Run("tap PlayButton");
		session.Solve();
		session.Run("tap NextLevelButton");
		Assert.Contains("شما به آخرین مرحله بازی رسیده اید", session.Screen);
	}

	[Fact]
	public void ShuffleMovesTheWheelLettersToOtherPlaces()
	{
		using var session = new GameSession(GameSession.At(5));
		session.Run("tap PlayButton");
		// Each shuffle must differ from the order before it and still hold the same letters, which
		// the sorted comparison checks.
		var orders = new List<string> { WheelOnScreen(session) };
		for (int i = 0; i < 2; i++)
		{
			session.Run("tap ShuffleButton");
			orders.Add(WheelOnScreen(session));
			Assert.NotEqual(orders[i], orders[i + 1]);
			Assert.Equal(orders[0].OrderBy(c => c), orders[i + 1].OrderBy(c => c));
		}
		// The level 5 wheel has four letters.
		Assert.Equal(4, orders[0].Length);
	}

	[Fact]
	public void TheMenuShowsDayOrNightSceneryAndPlayTheStagesWhichShakes()
	{
		using var session = new GameSession(GameSession.At(5));
		// Night runs from hour 18 through hour 5 of the local clock, so at 17:30 the hour is 17
		// and day scenery is expected.
		bool night = DateTime.Now.Hour > 17 || DateTime.Now.Hour < 6;
		Assert.Contains(night ? "ستارگان" : "خورشید", session.Screen);
		// ChangeDayTime(false) forces day scenery whatever the clock says.
		BackGroundManager.Instance.ChangeDayTime(false);
		Assert.Contains("خورشید", session.Screen);
		Assert.DoesNotContain("ستارگان", session.Screen);
		// By day the bird flies left across the whole view before it comes back on the right.
		var bird = session.Find<MovingBGObjects>().transform;
		// Across 30 one-second steps, x has to drop every time.
		for (int i = 0; i < 30; i++)
		{
			float x = bird.position.x;
			session.Run("wait 1");
			Assert.True(bird.position.x < x);
		}
		BackGroundManager.Instance.ChangeDayTime(true);
		Assert.Contains("ستارگان", session.Screen);
		Assert.DoesNotContain("خورشید", session.Screen);
		// Playing replaces the menu scenery with the stage scenery.
		session.Run("tap PlayButton", "drag تسپ");
		Assert.Contains("منظره جنگل", session.Screen);
		Assert.DoesNotContain("ستارگان", session.Screen);
		// A false word does not shake the background.
		Assert.False(Shaken());
		session.Run("drag پوست");
		// A correct four-letter word brings both a hype and the shake.
		Assert.True(Hyped(session.Screen));
		Assert.True(Shaken());
	}

	[Fact]
	public void AHypeComesForACoinWordOrAfterHalfAMinuteNotForAShortWord()
	{
		using (var session = new GameSession(GameSession.At(10)))
		{
			session.Run("tap PlayButton");
			// A three-letter word without a coin brings no hype.
			session.Run("drag سمت");
			Assert.False(Hyped(session.Screen));
			// The coin word brings a hype.
			session.Run("wait 1", "drag مست");
			Assert.True(Hyped(session.Screen));
		}
		// A fresh session restarts the timer.
		using (var session = new GameSession(GameSession.At(10)))
		{
			// After 31 seconds, even the short word is hyped.
			session.Run("tap PlayButton", "wait 31", "drag سمت");
			Assert.True(Hyped(session.Screen));
		}
	}
}
