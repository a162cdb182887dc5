using System;

namespace DordaDor.Core
{
    /// <summary>
    /// Formats of dates and times used for display and for dates kept as text.
    /// </summary>
    public class DateTimeHelper
    {
        public const string ShortDateFormat = "yyyy-MM-dd";
        public const string ShortTimeFormat = "HH:mm";
        public const string FullTimeFormat = "HH:mm:ss";

        public static string ToShortDateString(DateTime date)
        {
            return date.ToString(ShortDateFormat);
        }

        public static string ToShortDateTimeString(DateTime date)
        {
            return date.ToString(ShortDateFormat + " " + ShortTimeFormat);
        }

        /// <summary>
        /// Whole months from the first to the second date, e.g. 15.1. to 14.3. gives 1 and 15.1.
        /// to 15.3. gives 2; negative when the second date lies before the first.
        /// </summary>
        public int DiffMonths(DateTime from, DateTime to)
        {
            if (to < from)
            {
                return -DiffMonths(to, from);
            }
            int months = (to.Year - from.Year) * 12 + to.Month - from.Month;
            if (to.Day < from.Day || (to.Day == from.Day && to.TimeOfDay < from.TimeOfDay))
            {
                months--;
            }
            return months;
        }
    }

    public static class DateTimeExtensions
    {
        public static string ToShortDateTimeString(this DateTime date)
        {
            return DateTimeHelper.ToShortDateTimeString(date);
        }

        public static bool IsMaxDate(this DateTime date)
        {
            return Defines.IsMaxDate(date);
        }
    }
}
