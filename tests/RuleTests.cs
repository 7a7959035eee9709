/*
 * Checks game rules directly on objects built in memory, without a scene: the CrossLevel letter
 * pool, the advance of achievement phases, typed DataStore reads, how LastLevelData filters hinted
 * cells, cell number conversion, month lengths and number and time formatting. Only the DataStore
 * test needs TempPrefs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Game rules that need no scene.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Letters are laid left to right on row 1, starting at x 1.
	/// </summary>
	static Word MakeWord(params AlphabetLetters[] letters)
	{
		var word = new Word { CellLetters = new List<LetterCellData>() };
		for (int i = 0; i < letters.Length; i++)
			word.CellLetters.Add(new LetterCellData { letter = letters[i], Pos = new Vector2(i + 1, 1) });
		return word;
	}

	[Fact]
	public void LetterPoolHoldsEachLetterAsOftenAsOneWordNeedsIt()
	{
		var a = AlphabetLetters.ا;
		var b = AlphabetLetters.ب;
		var level = new CrossLevel();
		// For the words aab, aaa and b, the pool keeps the largest count any single word needs: ا
		// three times from aaa and ب once, not the totals of five and two.
		level.SaveCells(new List<Word> { MakeWord(a, a, b), MakeWord(a, a, a), MakeWord(b) });
		Assert.Equal(3, level.Letters.Count(x => x == a));
		Assert.Equal(1, level.Letters.Count(x => x == b));
		// The value is 3 here, the length of the longest word, while the pool holds four letters.
		Assert.Equal(3, level.CorrectLenth);
		// An empty word list gives an empty letter pool.
		Assert.Empty(level.GetLetters(new List<Word>()));
	}

	[Fact]
	public void AchivmentPhasesMoveOnOnlyWhenReachedAndClaimed()
	{
		var achivment = new Achivment
		{
			FirstPhase = new AchivmentPhase { Goal = 10 },
			SecondPhase = new AchivmentPhase { Goal = 25 },
			ThirdPhase = new AchivmentPhase { Goal = 50 }
		};
		// The private counter is set through reflection to stand for the player's count.
		var number = typeof(Achivment).GetField("mNumber", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		number.SetValue(achivment, 12);
		// A count of 12 passes the goal of 10, yet the first phase stays current until it is
		// claimed, and progress reads 1 rather than 1.2.
		Assert.Same(achivment.FirstPhase, achivment.CurrentPhase());
		Assert.Equal(1f, achivment.Progress);
		achivment.FirstPhase.ChangeClaim(true);
		Assert.Same(achivment.SecondPhase, achivment.CurrentPhase());
		// Once claimed, progress is shown against the second goal of 25.
		Assert.Equal("12/25", achivment.ProgressAmount);
		achivment.SecondPhase.ChangeClaim(true);
		// Claiming before the goal is reached does not move the phase on.
		Assert.Same(achivment.SecondPhase, achivment.CurrentPhase());
		number.SetValue(achivment, 30);
		Assert.Same(achivment.ThirdPhase, achivment.CurrentPhase());
		// Completion also needs the third phase to be claimed.
		Assert.False(achivment.IsCompleted());
		achivment.ThirdPhase.ChangeClaim(true);
		Assert.True(achivment.IsCompleted());
	}

	[Fact]
	public void DataStoreReadsAKeyByTheDefaultsType()
	{
		using var prefs = new TempPrefs();
		DataStore.Save("i", 7);
		DataStore.Save("f", 1.5f);
		DataStore.Save("b", true);
		DataStore.Save("e", PerksType.BullsEye);
		DataStore.Save("s", "کلمه");
		DataStore.Save("l", 5L);
		// Each key is read back using the type of the default it is given.
		Assert.Equal(7, DataStore.Load("i", 0));
		Assert.Equal(1.5f, DataStore.Load("f", 0f));
		Assert.Equal(true, DataStore.Load("b", false));
		// An enum saved and read with an enum default comes back as its int value.
		Assert.Equal((int)PerksType.BullsEye, DataStore.Load("e", PerksType.Hint));
		Assert.Equal("کلمه", DataStore.Load("s", ""));
		// A key saved as a long, read with an int default, gives that default of 3; read with a
		// long default, it gives null.
		Assert.Equal(3, DataStore.Load("l", 3));
		Assert.Null(DataStore.Load("l", 3L));
	}

	[Fact]
	public void LastLevelDataDropsHintedCellsOffTheGrid()
	{
		var data = new LastLevelData();
		data.SetData(4, new List<string> { "بار" }, new List<int> { 0, 2 },
			new List<Vector2> { new Vector2(1, 1), new Vector2(15, 15), new Vector2(0, 3), new Vector2(16, 2), new Vector2(3, 16) }, true);
		Assert.Equal(4, data.Number);
		Assert.True(data.IsComplet);
		// Only (1,1) and (15,15) are inside the grid; (0,3), (16,2) and (3,16) are dropped.
		Assert.Equal(new List<Vector2> { new Vector2(1, 1), new Vector2(15, 15) }, data.HintedCells);
		// Null lists give empty collections, not nulls.
		data.SetData(5, null, null, null);
		Assert.Empty(data.HintedCells);
		Assert.Empty(data.BonusWords);
	}

	[Fact]
	public void CellNumbersRoundTripOverTheWholeGrid()
	{
		// The pairs cover the whole 15 by 15 grid.
		for (int x = 1; x <= 15; x++)
			for (int y = 1; y <= 15; y++)
				Assert.Equal(new Vector2(x, y), new Vector2(x, y).ConverVectorToIntCellNumber().ConverCellNumberToCellPosition());
	}

	[Fact]
	public void EsfandHasThirtyDaysOnlyInLeapYears()
	{
		// Months without a year have fixed lengths; for Esfand the year passed decides between 29
		// and 30.
		Assert.Equal(31, Month.Farvardin.DayOfMonth());
		Assert.Equal(30, Month.Mehr.DayOfMonth());
		Assert.Equal(29, Month.Esfand.DayOfMonth(1404));
		Assert.Equal(30, Month.Esfand.DayOfMonth(1403));
	}

	[Fact]
	public void TimeStringsShowOnlyTheUnitsThatAreThere()
	{
		// 5.9 seconds shows as 5 with the fraction dropped, 125 as 2 minutes and 5 seconds with
		// two-digit minutes, and 3601 as 1 hour, 0 minutes and 1 second.
		Assert.Equal("5\"", MathHelper.GetTimeString(5.9f));
		Assert.Equal("02':05\"", MathHelper.GetTimeString(125));
		Assert.Equal("1:00':01\"", MathHelper.GetTimeString(3601));
		// Thousands are separated by commas.
		Assert.Equal("1,234,567", MathHelper.NumberSpilit(1234567));
	}
}
