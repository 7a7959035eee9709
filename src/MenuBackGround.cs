/*
 * Shows or hides each BGItem under this object, telling each whether the night look applies; night
 * comes from the clock unless SetTime fixed it.
 */
using UnityEngine;

public class MenuBackGround : MonoBehaviour
{
    bool mIsNight = false;
    BGItem[] mItems;
    private bool mIsInit;
    private bool mIsSeted = false;
    public void Show(bool show)
    {
        if (!mIsInit)
        {
            Init();
        }
        GetTime();
        foreach (BGItem item in mItems)
        {
            item.Show(show, mIsNight);
        }
    }
    void Init()
    {
        mIsInit = true;
        // Passing true also collects items on inactive children.
        mItems = GetComponentsInChildren<BGItem>(true);
    }
    void GetTime()
    {
        if (mIsSeted)
        {
            return;
        }

        // Night covers hours 18 to 23 and 0 to 5 local time.
        if (System.DateTime.Now.Hour > 17 || System.DateTime.Now.Hour < 6)
        {
            mIsNight = true;
            
        }
        else
        {
            mIsNight = false;
        }
    }

    public void SetTime(bool isNight)
    {
        mIsNight = isNight;
        mIsSeted = true;
    }
}
