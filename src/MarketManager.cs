/*
 * Opens the app's rating or details page in the store chosen by CurrentMarket, building the link
 * from that store's URL scheme and Application.identifier.
 */
using UnityEngine;

public class MarketManager : MonoBehaviour
{
    static MarketManager mInstance;
    public static MarketManager Instance => mInstance;
    public Markets CurrentMarket;
    void Awake()
    {
        mInstance = this;
    }

    public void OpenRateUs()
    {
        // A market value with no case here opens nothing.
        switch (CurrentMarket)
        {
            case Markets.CafeBazaar:
                Application.OpenURL("bazaar://details?id=" + Application.identifier);
                break;

            case Markets.Myket:
                Application.OpenURL("myket://comment?id=" + Application.identifier);
                break;

            case Markets.IranApps:
                // This link puts the app id in the path and adds comment and rating query
                // parameters instead of an id parameter.
                Application.OpenURL("iranapps://app/" + Application.identifier + "?a=comment&r=5");
                break;

            case Markets.GooglePlay:
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
                break;

            case Markets.Charkhooneh:
                Application.OpenURL("charkhoneh://comment?id=" + Application.identifier);
                break;
        }
    }
}
