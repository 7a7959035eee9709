/*
 * Decides whether to show the rate prompt, remembering the app version the player rated under the
 * PlayerPrefs key "rate".
 */
using UnityEngine;

public class RateUsManager : MonoBehaviour
{
    private bool mIsRated;
    private bool mIsFirstTime;
    private static RateUsManager mInstance;

    public static RateUsManager Instance => mInstance;

    private void Awake()
    {
        mInstance = this;
    }

    public void OpenRateus()
    {
        MarketManager.Instance.OpenRateUs();
    }

    public void Rate()
    {
        OpenRateus();
        PlayerPrefs.SetString("rate", Application.version);
        PlayerPrefs.Save();
        mIsRated = true;
    }
    private void Start()
    {
        string rate = PlayerPrefs.GetString("rate", "n");
        if (rate == "n") mIsFirstTime = true;
        // A rating counts only for the current version, so each new version prompts again; the "n"
        // default marks a player who never rated.
        mIsRated = Application.version == rate;
    }
    public void CheckRateUs()
    {
        if (!mIsRated)
        {
            GUIManager.Instance.OpenRateUs(mIsFirstTime);
        }
    }
}
