/*
 * One letter label around a level button. Show caches the Text, moves the label to the given
 * position, colors it and activates it; DontShow hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevelLetter : MonoBehaviour
{
    Text mLetter;

    public void Show(AlphabetLetters letter, Color color, Vector2 pos)
    {
        if (mLetter == null)
            mLetter = GetComponent<Text>();

        transform.position = pos;
        mLetter.color = color;
        mLetter.text = letter.ToString();
        gameObject.SetActive(true);
    }

    public void DontShow()
    {
        gameObject.SetActive(false);
    }
}
