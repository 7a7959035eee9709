/// <summary>
/// Formats numbers for display: two variants split a count of seconds into hours, minutes and
/// seconds, and one groups an integer's digits by thousands with commas.
/// </summary>
public static class MathHelper
{
    public static string GetTimeString(float totalSeconds)
    {
        int h = 0;
        int m = 0;
        int s = 0;

        // The int casts cut off fractions of a second; e.g. 3725.9 gives h = 1, then the remaining
        // 125.9 gives m = 2 and s = 5, printed as 1:02':05".
        if (totalSeconds >= 3600)
        {
            h = (int)(totalSeconds / 3600);
            totalSeconds %= 3600;
        }

        if (totalSeconds >= 60)
        {
            m = (int)(totalSeconds / 60);
            totalSeconds %= 60;
        }

        s = (int)(totalSeconds);

        // Leading units that are zero are left out: 125 prints as 02':05" and 5 prints as 5".
        if (h > 0)
            return string.Format("{0}:{1:00}':{2:00}\"", h, m, s);
        else if (m > 0)
            return string.Format("{0:00}':{1:00}\"", m, s);
        else
            return string.Format("{0}\"", s);
    }

    public static string GetTimeStringWithoutTicks(float totalSeconds)
    {
        int h = 0;
        int m = 0;
        int s = 0;

        if (totalSeconds >= 3600)
        {
            h = (int)(totalSeconds / 3600);
            totalSeconds %= 3600;
        }

        if (totalSeconds >= 60)
        {
            m = (int)(totalSeconds / 60);
            totalSeconds %= 60;
        }

        s = (int)(totalSeconds);

        // The same split without the marks: 3725 gives 1:02:05, 125 gives 2:05 and 5 gives 5.
        if (h > 0)
            return string.Format("{0}:{1:00}:{2:00}", h, m, s);
        else if (m > 0)
            return string.Format("{0}:{1:00}", m, s);
        else
            return string.Format("{0}",  s);
    }

    public static string NumberSpilit(int worth)
    {
        string worthString = worth.ToString();

        // Inserts from the right so earlier inserts don't shift later positions: 1234567 gets a
        // comma at index 4, then at index 1, giving 1,234,567; values under 1000 stay unchanged.
        for (var i = worthString.Length - 3; i >= 1; i -= 3)
        {
            worthString = worthString.Insert(i, ",");
        }

        return worthString;
    }
}
