using System;
using System.Collections.Generic;

/// <summary>
/// One word of a puzzle: its cells in reading order.
/// </summary>
[Serializable]
public class Word
{
	public List<LetterCellData> CellLetters = new List<LetterCellData>();

	/// <summary>
	/// Both sides are normalised, so Arabic and Persian forms of a letter compare equal.
	/// </summary>
	public bool Check(string word)
	{
		return this.ToText().FixFarsiString() == word.FixFarsiString();
	}
}
