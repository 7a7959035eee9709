/*
 * Serializable record pairing an ID with a theme, a background and a cup sprite.
 */
using UnityEngine;

[System.Serializable]
public class ChallengThemeAndBg 
{
    public string ID;
    public Theme ThemOfMonth;
    public BackGround BackGroundOfMonth;
    public Sprite Cup;
    
}
