using System;

using SellaTo.Utils.Datetime.Time;

namespace SellaTo.Utils.Formatters.Eng.Time
{
    /// <summary>
    /// Extension methods that write times on the 12-hour clock ("short" hours): 0 is 12 AM, 12 is
    /// 12 PM and 13 is 1 PM.
    /// </summary>
    public static class IHourInfoEngExt
    {
        /// <summary>
        /// "AM" before noon and "PM" from noon on, in the given style, e.g. "a.m.".
        /// </summary>
        public static string HourDesignator(this IHourInfo time, HourDesignationEng style)
        {
            if (time == null) {
                throw new ArgumentNullException("time");
            }

            var am = time.HourOfDay < 12;
            switch (style) {
            case HourDesignationEng.PlainUppercase: return am ? "AM" : "PM";
            case HourDesignationEng.DottedUppercase: return am ? "A.M." : "P.M.";
            case HourDesignationEng.PlainLowercase: return am ? "am" : "pm";
            case HourDesignationEng.DottedLowercase: return am ? "a.m." : "p.m.";
            default:
                throw new NotImplementedException("Missing code for a HourDesignationEng value in the IHourInfoEngExt.HourDesignator extension method.");
            }
        }

        /// <summary>
        /// The hour without padding, e.g. "9".
        /// </summary>
        public static string HourShortToStringSimpleEng(this IHourInfo time)
        {
            if (time == null) {
                throw new ArgumentNullException("time");
            }
            return ((time.HourOfDay + 11) % 12 + 1).ToString();
        }

        /// <summary>
        /// E.g. "9 AM".
        /// </summary>
        public static string HourShortToStringSimpleWithDesignatorEng(this IHourInfo time, HourDesignationEng style)
        {
            return time.HourShortToStringSimpleEng() + " " + time.HourDesignator(style);
        }

        /// <summary>
        /// The hour without padding and the minutes in two digits, e.g. "9:05".
        /// </summary>
        public static string HourShortMinuteToStringMixedEng(this IHourMinuteInfo time)
        {
            return time.HourShortToStringSimpleEng() + ":" + time.MinuteOfHour.ToString("D2");
        }

        /// <summary>
        /// E.g. "9:05 AM".
        /// </summary>
        public static string HourShortMinuteToStringMixedWithDesignatorEng(this IHourMinuteInfo time, HourDesignationEng style)
        {
            return time.HourShortMinuteToStringMixedEng() + " " + time.HourDesignator(style);
        }

        /// <summary>
        /// Every part in two digits, e.g. "09:05:07 AM".
        /// </summary>
        public static string HourShortMinuteSecondToStringTwoDigitsWithDesignatorEng(this IHourMinuteSecondInfo time, HourDesignationEng style)
        {
            if (time == null) {
                throw new ArgumentNullException("time");
            }
            return ((time.HourOfDay + 11) % 12 + 1).ToString("D2") + ":" + time.MinuteOfHour.ToString("D2") + ":" + time.SecondOfMinute.ToString("D2") + " " + time.HourDesignator(style);
        }
    }
}
