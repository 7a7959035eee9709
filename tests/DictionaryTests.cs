/*
 * Tests WordDictonry and LineManager calls that no button makes. The Arabic forms of the letters
 * ye and kaf are folded to the Persian ones when checking, adding, deleting and showing words.
 * CheckSpell gives the stored spelling, or returns the input unchanged when the word is not found.
 * One test builds a dictionary by hand with a single sub-dictionary, to show which lookups find
 * nothing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The dictionary and word-line calls that no button makes.
/// </summary>
public class DictionaryTests
{
	[Fact]
	public void DictionaryCallsAnswerFromTheExampleDictionary()
	{
		using var game = new GameSession();
		var dictionary = WordDictonry.Instance;
		// This is the base count. It changes by: + 1 for the new word, + 0 for its Arabic form, −
		// 1 on delete, + 1 − 1 for the second word, then − 1 for a stored word, which ends at
		// count − 1.
		int count = dictionary.AvailableWords();
		Assert.True(dictionary.Check("علم"));
		Assert.True(dictionary.Check("سيب"));
		Assert.Equal("سیب", dictionary.CheckSpell("سيب"));

		dictionary.Add("نیمکت");
		// The same word with an Arabic ye and kaf is a duplicate after folding, so the count rises
		// by one only.
		dictionary.Add("نيمكت");
		Assert.Equal(count + 1, dictionary.AvailableWords());
		Assert.True(dictionary.Check("نیمکت"));
		dictionary.Delete("نیمکت");
		Assert.Equal(count, dictionary.AvailableWords());
		Assert.False(dictionary.Check("نیمکت"));
		// Add and Delete fold the Arabic letter forms as Check does.
		dictionary.Add("يخچال");
		Assert.Equal("یخچال", dictionary.CheckSpell("یخچال"));
		dictionary.Delete("یخچال");
		// Deleting with an Arabic ye removes the stored Persian word.
		dictionary.Delete("سيب");
		Assert.Equal(count - 1, dictionary.AvailableWords());
		Assert.False(dictionary.Check("یخچال"));
		Assert.False(dictionary.Check("سیب"));

		// SimilarWord here gives the word itself and the longer word that starts with it.
		Assert.Equal(new[] { "سرو", "سرود" }, dictionary.SimilarWord("سرو"));
		// Words are found from their letters in any order: the three letters give both words made
		// of them, and the two letters give one word.
		Assert.Equal(new[] { "علم", "عمل" }, dictionary.AvailableWordsForWithLetters(new List<AlphabetLetters> { AlphabetLetters.ع, AlphabetLetters.ل, AlphabetLetters.م }));
		Assert.Equal(new[] { "در" }, dictionary.AvailableWordsForWithLetters(new List<AlphabetLetters> { AlphabetLetters.د, AlphabetLetters.ر }));
	}

	[Fact]
	public void EmptyUnknownFirstLetterAndOtherLengthsFindNothing()
	{
		using var prefs = new TempPrefs();
		// Builds the dictionary by hand: one sub-dictionary for its first letter, holding one
		// two-letter word and one three-letter word.
		var dictionary = new GameObject("WordDictonry").AddComponent<WordDictonry>();
		var sub = new GameObject("ب").AddComponent<SubDictinry>();
		sub.transform.SetParent(dictionary.transform);
		sub.Letter = AlphabetLetters.ب;
		sub.Words = new List<string> { "بد", "باد" };

		Assert.False(dictionary.Check(""));
		Assert.Equal("", dictionary.CheckSpell(""));
		// No sub-dictionary exists for this first letter, so CheckSpell returns the word
		// unchanged.
		Assert.Equal("دو", dictionary.CheckSpell("دو"));
		Assert.False(dictionary.Check("بادا"));
		// A four-letter word has no match, so it is returned unchanged.
		Assert.Equal("بادا", dictionary.CheckSpell("بادا"));
		Assert.False(dictionary.Check("ب"));
		// The word has the same first letter and length as a listed word but is not listed, so the
		// check fails.
		Assert.False(dictionary.Check("بر"));
	}

	[Fact]
	public void WordLinesClaimTheCellsOfTheShownWord()
	{
		using var game = new GameSession();
		var lines = LineManager.Instance;
		// Level 1 gives two lines, one for each word, with three cells each.
		lines.SetLines(LevelManager.Instance.GetLevel(1));
		var made = lines.GetComponentsInChildren<UILine>(true);
		Assert.Equal(new[] { "علم", "عمل" }, made.Select(x => x.Word));
		Assert.All(made, x => Assert.Equal(3, x.GetComponentsInChildren<UILetterCell>(true).Length));

		// Showing a word claims only the cells of its own line; the other line's cells stay
		// unclaimed.
		lines.ShowWord("علم");
		Assert.All(made[0].GetComponentsInChildren<UILetterCell>(true), x => Assert.Equal(LetterState.Claim, x.CurrentLetterState));
		Assert.All(made[1].GetComponentsInChildren<UILetterCell>(true), x => Assert.Equal(LetterState.UnClaim, x.CurrentLetterState));

		var level = new CrossLevel();
		// Builds a two-letter word whose cells sit at (1, 1) and (2, 1).
		level.Words.Add(new Word { CellLetters = "کی".Select((x, i) => new LetterCellData { letter = x.ChangeLetterToEnum(), Pos = new Vector2(i + 1, 1) }).ToList() });
		lines.SetLines(level);
		// The word is shown in Arabic letter forms, and it still claims the cells of the Persian
		// word.
		lines.ShowWord("كي");
		// Takes the last UILine under the manager, including inactive ones.
		var line = lines.GetComponentsInChildren<UILine>(true).Last();
		Assert.All(line.GetComponentsInChildren<UILetterCell>(true), x => Assert.Equal(LetterState.Claim, x.CurrentLetterState));
	}
}
