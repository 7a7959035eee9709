/*
 * Flying letter drop item. SetData caches the Text on first use and shows the letter in the
 * selected theme's text colour. It also sets TravelTime from the distance between Destination and
 * the current position.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFlyingLetter : UIDropItem
{
    private Text mLetter;

    public void SetData(AlphabetLetters letters)
    {
        
        if (mLetter == null)
        {
            mLetter = GetComponent<Text>();
        }

        // Allows 0.5 s per 200 units, clamped to 0.1–0.5 s. At 120 units it gives 0.3 s, at 20
        // units 0.05 becomes 0.1, and at 400 units 1.0 becomes 0.5.
        TravelTime = Mathf.Clamp((Vector3.Distance(Destination, transform.position) / (200)) * 0.5f, 0.1f, 0.5f);
        mLetter.text = letters.ToString();
        mLetter.color = GameManager.Instance.SelectedTheme.SelectetTextColor;
    }
}
