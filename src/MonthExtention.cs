/// <summary>
/// Adds day-count and display-name lookups to the Month enum. DayOfMonth returns 31 for the first
/// six months and 30 for the next five. Esfand has 30 days when year % 4 == 3, and 29 otherwise;
/// the default 1396 gives 0, so 29. A value not listed returns 31. Name returns a fixed display
/// string for each month, and a fallback string for any other value.
/// </summary>
public static class MonthExtention
{ 
    public static int DayOfMonth(this Month month , int year = 1396)
    {
        switch(month)
        {
            case Month.Farvardin:
            case Month.Ordibehesht:
            case Month.Khordad:
            case Month.Tir:
            case Month.Mordad:
            case Month.Shahrivar:
            return 31;
            case Month.Mehr:
            case Month.Aban:
            case Month.Azar:
            case Month.Dey:
            case Month.Bahman:
            return 30;
            case Month.Esfand:
            if(year % 4 == 3)
             return 30;
             return 29;
        }
        return 31;
    }

    public static string Name(this Month month)
    {
        switch(month)
        {
            case Month.Farvardin:
            return "فروردین";
            case Month.Ordibehesht:
            return "اردیبهشت";
            case Month.Khordad:
            return "خرداد";
            case Month.Tir:
            return "تیر";
            case Month.Mordad:
            return "مرداد";
            case Month.Shahrivar:
            return "شهریور";
            case Month.Mehr:
            return "مهر";
            case Month.Aban:
            return "آبان";
            case Month.Azar:
            return "آذر";
            case Month.Dey:
            return "دی";
            case Month.Bahman:
            return "بهمن";
            case Month.Esfand:
            return "اسفند";
        }
        return "بی نام";
    }
}
