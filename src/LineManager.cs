/*
 * Creates one UILine per word of a level under this object and reveals the lines whose word
 * matches a found word.
 */
using System.Collections.Generic;
using UnityEngine;

public class LineManager : MonoBehaviour
{
    private static LineManager mInstance;
    public static LineManager Instance => mInstance;
    public UILine LinePref;
    private List<UILine> mAviableLines = new List<UILine>();
    private void Awake()
    {
        mInstance = this;
    }
    public void SetLines(Level level)
    {
        foreach(var word in level.Words)
        {
            var line = Instantiate(LinePref, this.transform);
            mAviableLines.Add(line);
            line.SetLinesData(word);
        }
    }
    public void ShowWord(string word)
    {
        foreach (var line in mAviableLines)
        {
            // Both sides go through FixFarsiString so they compare in the same form; every
            // matching line is shown, not only the first.
            if (word.FixFarsiString() ==line.Word.FixFarsiString())
            {
                line.Show();
            }
        }
    }
}
