/*
 * Looks up challenge theme and background sets from its serialized arrays, either by month index
 * or by ID.
 */
using System.Linq;
using UnityEngine;

public class ChallengThemeManager : MonoBehaviour
{
    public static ChallengThemeManager Instance
    {
        get
        {
            if (!mInstance)
            {
                mInstance = FindObjectOfType<ChallengThemeManager>();

            }
            return mInstance;
        }
    }

    private static ChallengThemeManager mInstance;

    public ChallengThemeAndBg[] Months;
    public ChallengThemeAndBg[] Others;

    public ChallengThemeAndBg GetTheme(Month month)
    {
        // Months must be ordered like the Month enum; a value past the array end throws.
        return Months[(int)month];
    }

    public ChallengThemeAndBg GetThemeWithID(string id)
    {
        var theme = Others.FirstOrDefault(x => x.ID == id);

        if (theme == null)
        {
            // An unknown ID falls back to the first entry.
            return Others[0];
        }
        return theme;
        
    }
}
