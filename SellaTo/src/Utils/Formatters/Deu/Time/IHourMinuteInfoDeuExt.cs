using System;
using SellaTo.Utils.Datetime.Time;

namespace SellaTo.Utils.Formatters.Deu.Time
{
    /// <summary>
    /// <para> Extension methods to an IHourMinuteInfo, these methods use Hour and / or Minute fragments
    /// and not the remainder to format strings for hour times. </para>
    /// </summary>
    public static class IHourMinuteInfoDeuExt
    {

        #region Extension Methods

        #region HourMinute

        /// <summary>
        /// <para> A methods to represent Hour and the Minute parts of times as a
        /// 2-digit strings. </para>
        /// </summary>
        public static string HourMinuteToStringTwoDigitsDeu(this IHourMinuteInfo time)
        {
            if (time == null)
            {
                throw new ArgumentNullException(nameof(time));
            }

            // For example, 7 hours and 5 minutes give "07:05". A colon separates the parts and no
            // unit is added.
            return $"{time.HourOfDay:D2}:{time.MinuteOfHour:D2}";
        }

        /// <summary>
        /// <para> A methods to represent Hour and the Minute parts of times as 2-digit
        /// strings with hour designator. </para>
        /// </summary>
        public static string HourMinuteToStringTwoDigitsWithUnitDeu(this IHourMinuteInfo time)
        {
            if (time == null)
            {
                throw new ArgumentNullException(nameof(time));
            }

            // For example, 7 hours and 5 minutes give "07:05 Uhr". The unit follows the minutes,
            // not the hour.
            return $"{time.HourOfDay:D2}:{time.MinuteOfHour:D2} Uhr";
        }

        #endregion HourMinute

        #endregion Extension Methods
    }
}
