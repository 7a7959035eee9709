/*
 * Holds grid cell data and converts between 1-based (column, row) positions on a 15-wide grid and
 * single cell numbers, e.g. (3,2) becomes 3 + 15 = 18, and 18 becomes (3,2).
 */
using System;
using UnityEngine;

[Serializable]
public class LetterCellData
{
    public bool isAvalable
    {
        // A cell counts as available whenever it holds any letter other than none.
        get { return letter != AlphabetLetters.none; }
    }

    public AlphabetLetters letter = AlphabetLetters.none;

    public Vector2 Pos;
    public bool HasCoin;
}

public static class CellConvertor
{
	public static int ConverVectorToIntCellNumber(this Vector2 pos)
	{
		return (int)pos.x +(int)((pos.y-1)*15);
	}
	
	public static Vector2 ConverCellNumberToCellPosition(this int Number)
	{
		return new Vector2((Number-1)%15+1,(Number-1)/15+1);
	}
}
