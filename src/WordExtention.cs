using System;

/// <summary>
/// Text helpers for words and Persian letters.
/// </summary>
public static class WordExtention
{
	public static string ToText(this Word word)
	{
		string text = string.Empty;
		foreach (var cell in word.CellLetters)
		{
			text += cell.letter.ToString();
		}
		return text;
	}

	public static int length(this Word word)
	{
		return word.CellLetters.Count;
	}

	public static string FixFarsiString(this string word)
	{
		string text = string.Empty;
		foreach (char c in word)
		{
			text += c.FixCharForDictonry();
		}
		return text;
	}

	/// <summary>
	/// Arabic forms of ی ک ه and ا become the Persian letters the wheel and the dictionary use.
	/// </summary>
	public static char FixCharForDictonry(this char letter)
	{
		switch (letter)
		{
			case 'ي':
			case 'ى':
				return 'ی';
			case 'ك':
				return 'ک';
			case 'ة':
			case 'ۀ':
				return 'ه';
			case 'آ':
			case 'أ':
			case 'إ':
				return 'ا';
			default:
				return letter;
		}
	}

	/// <summary>
	/// The enum members are the letters themselves; a char that is no letter gives none.
	/// </summary>
	public static AlphabetLetters ChangeLetterToEnum(this char letter)
	{
		string name = letter.FixCharForDictonry().ToString();
		if (Enum.IsDefined(typeof(AlphabetLetters), name))
			return (AlphabetLetters)Enum.Parse(typeof(AlphabetLetters), name);
		return AlphabetLetters.none;
	}
}
