/*
 * Shows or hides a background element for day or night and tints its sprite with the matching
 * color; the SpriteRenderer is fetched once, on the first Show call.
 */
using UnityEngine;

public class BGItem : MonoBehaviour
{
    public TimeShow ShowTime;
    public Color DayColor = Color.white;
    public Color NightColor = Color.white;
    private SpriteRenderer mSprite;
    private bool mIsInit;

    public void Show(bool show, bool isNight)
    {
        // OnlyDay items are forced hidden at night and OnlyNight items by day; any other ShowTime
        // keeps the requested show value.
        var tempShow = show;

        if (isNight)
        {
            if (ShowTime == TimeShow.OnlyDay)
            {
                tempShow = false;
            }
        }
        else if (!isNight && ShowTime == TimeShow.OnlyNight)
        {
            tempShow = false;
        }

        gameObject.SetActive(tempShow);

        if (!mIsInit)
        {
            Init();
        }

        if (mSprite != null)
        {
            mSprite.color = isNight ? NightColor : DayColor;
        }
    }

    private void Init()
    {
        mIsInit = true;
        mSprite = GetComponent<SpriteRenderer>();
    }
}
