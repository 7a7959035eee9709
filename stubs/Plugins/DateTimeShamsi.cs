// Stand-in for the DateTimeFarsi library (DateTimeFarsi.DateTimeShamsi, a Solar Hijri date), with only what
// DailyChalengeManager reads: Now.Year and Now.DayOfYear. System.Globalization.PersianCalendar does the work.
using System;
using System.Globalization;

namespace DateTimeFarsi
{
    public class DateTimeShamsi
    {
        static PersianCalendar mCalendar = new PersianCalendar();

        public int Year { get; private set; }
        public int DayOfYear { get; private set; }

        public static DateTimeShamsi Now
        {
            get
            {
                var now = DateTime.Now;
                return new DateTimeShamsi { Year = mCalendar.GetYear(now), DayOfYear = mCalendar.GetDayOfYear(now) };
            }
        }
    }
}
