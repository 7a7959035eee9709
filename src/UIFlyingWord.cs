/*
 * Flying word drop item: SetData caches the Text on first use and shows the given string in the
 * selected theme's text colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFlyingWord : UIDropItem
{
    private Text mWord;

    public void SetData(string text)
    {
        
        if (mWord == null)
        {
            mWord = GetComponent<Text>();
        }
        
        mWord.text = text;
        mWord.color = GameManager.Instance.SelectedTheme.SelectetTextColor;
    }
}
