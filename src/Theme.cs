/*
 * Serializable colour set for a stage; IsCellsWhite selects cell colours from SessionManager's
 * shared white and black and picks a contrasting letter colour.
 */
using UnityEngine;
[System.Serializable]
public class Theme
{
    public Color ThemeColor = Color.red;
    public Color SelectetTextColor = Color.white;
    public bool IsCellsWhite;
    public Color CellColor
    {
        get
        {
            if(!IsCellsWhite)
            {
                return SessionManager.Instance.BlackColor;
            }
            else
            {
                return SessionManager.Instance.WhiteColor;
            }
        }
    }
    /// <summary>
    /// Always the colour that CellColor does not return.
    /// </summary>
    public Color UpositeCellColor
    {
        get
        {
            if (IsCellsWhite)
            {
                return SessionManager.Instance.BlackColor;
            }
            else
            {
                return SessionManager.Instance.WhiteColor;
            }
        }
    }
    public Color LetterColor
    {
        get
        {
            // Black cells get white letters and white cells get black letters.
            if (!IsCellsWhite)
            {
                return Color.white;
            }
            else
            {
                return Color.black;
            }
        }
    }
}
