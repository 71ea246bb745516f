using System;
using SellaTo.Utils.Datetime.Time;

namespace SellaTo.Utils.Formatters.Deu.Time
{
    /// <summary>
    /// <para> Extension methods to an IHourMinuteSecondInfo, these methods use Hour,
    /// Minute and / or Second fragments and not the remainder to format strings for
    /// hour times. </para>
    /// </summary>
    public static class IHourMinuteSecondInfoDeuExt
    {

        #region Extension Methods

        #region HourMinuteSecond

        /// <summary>
        /// <para> A methods to represent Hour, Minute and Second parts of times as 
        /// 2-digit strings. </para>
        /// </summary>
        public static string HourMinuteSecondToStringTwoDigitsDeu(this IHourMinuteSecondInfo time)
        {
            if (time == null)
            {
                throw new ArgumentNullException(nameof(time));
            }

            // For example, 7:05:09 gives "07:05:09". Every part is padded to two digits.
            return $"{time.HourOfDay:D2}:{time.MinuteOfHour:D2}:{time.SecondOfMinute:D2}";
        }

        /// <summary>
        /// <para> A methods to represent Hour, Minute and Second parts of times as 
        /// 2-digit strings with hour designator. </para>
        /// </summary>
        public static string HourMinuteSecondToStringTwoDigitsWithUnitDeu(this IHourMinuteSecondInfo time)
        {
            if (time == null)
            {
                throw new ArgumentNullException(nameof(time));
            }

            // For example, 7:05:09 gives "07:05:09 Uhr". The unit comes last, after the seconds.
            return $"{time.HourOfDay:D2}:{time.MinuteOfHour:D2}:{time.SecondOfMinute:D2} Uhr";
        }

        #endregion HourMinuteSecond

        #endregion Extension Methods
    }
}
