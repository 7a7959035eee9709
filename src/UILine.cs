/*
 * Builds one row of letter cells for a word and can claim them all at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILine : MonoBehaviour
{
    public Text TitleText;
    public UILetterCell LetterPlacePref;
    public GameObject LetterPlaceParent;
    
    string mWord;

    public string Word => mWord;
    List<UILetterCell> mAvailableLetterPlace = new List<UILetterCell>();


    public void SetLinesData(Word wordData)
    {
        TitleText.text = "";
        mWord = wordData.ToText();
        foreach (LetterCellData cell in wordData.CellLetters)
        {
            UILetterCell letterPlace = Instantiate(LetterPlacePref,LetterPlaceParent.transform);
            mAvailableLetterPlace.Add(letterPlace);
            letterPlace.SetLetter(cell);
        }
    }

    public void Show()
    {
        // Claims with animation, so each cell carrying a coin pays it out.
        foreach (UILetterCell Cell in mAvailableLetterPlace)
            Cell.ChangeClaim(LetterState.Claim,false);
    }
}
