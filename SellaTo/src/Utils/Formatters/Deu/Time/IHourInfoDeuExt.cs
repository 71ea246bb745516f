using System;
using SellaTo.Utils.Datetime.Time;

namespace SellaTo.Utils.Formatters.Deu.Time
{
    /// <summary>
    /// <para> Extension methods to an IHourInfo, these methods use Hour fragments 
    /// and only fragments to format strings for hour times. </para>
    /// </summary>
    public static class IHourInfoDeuExt
    {

        #region Extension Methods

        /// <summary>
        /// <para> A method to format Hour values into simple but unstructured strings. </para>
        /// </summary>
        public static string HourToStringSimpleDeu(this IHourInfo time)
        {
            if (time == null)
            {
                throw new ArgumentNullException(nameof(time));
            }

            // There is no padding: hour 7 gives "7".
            return time.HourOfDay.ToString();
        }

        /// <summary>
        /// <para> A method to format Hour values into simple but unstructured strings. </para>
        /// </summary>
        public static string HourToStringSimpleWithUnitDeu(this IHourInfo time)
        {
            if (time == null)
            {
                throw new ArgumentNullException(nameof(time));
            }

            // For example, hour 7 gives "7 Uhr", with a plain space before the unit.
            return $"{time.HourOfDay} Uhr";
        }

        #region HourMinute

        /// <summary>
        /// <para> A methods to represent Hour values as a 2-digit strings. </para>
        /// </summary>
        public static string HourToStringTwoDigitsDeu(this IHourInfo time)
        {
            if (time == null)
            {
                throw new ArgumentNullException(nameof(time));
            }

            // D2 pads to at least two digits: hour 7 gives "07" and hour 13 gives "13".
            return time.HourOfDay.ToString("D2");
        }

        /// <summary>
        /// <para> A methods to format Hour values as a 2-digit strings with hour designator. </para>
        /// </summary>
        public static string HourToStringTwoDigitsWithUnitDeu(this IHourInfo time)
        {
            if (time == null)
            {
                throw new ArgumentNullException(nameof(time));
            }

            // For example, hour 7 gives "07 Uhr".
            return $"{time.HourOfDay:D2} Uhr";
        }

        #endregion HourMinute

        #endregion Extension Methods
    }
}
