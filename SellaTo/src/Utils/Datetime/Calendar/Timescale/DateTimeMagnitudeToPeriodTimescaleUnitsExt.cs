/*
 * Turns a DateTimeMagnitude into the calendar unit that contains one moment, or into the pair of
 * units that contain the two ends of an interval. Each switch case forwards to the per-magnitude
 * extension on VagueLocalJulianSecond, so the two methods list the same magnitudes, and a new
 * magnitude needs a case in both. The interval method calls the same extension on period.Begin and
 * on period.End. It wraps both results in the matching typed PeriodTimescaleUnits subclass, and
 * the caller sees that subclass only through IPeriodTimescaleUnits<TimescaleUnit>.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Calendar.Timescale.Period;

namespace SellaTo.Utils.Datetime.Calendar.Timescale
{
    /// <summary>
    /// Static and stateless. Both methods are extension methods on the enum, so they are called as
    /// magnitude.GetTimescaleUnit(moment) or magnitude.GetPeriodTimescaleUnits(period).
    /// </summary>
    public static class DateTimeMagnitudeToPeriodTimescaleUnitsExt
    {
        /// <summary>
        /// Returns the unit of the given magnitude that contains moment, typed as the TimescaleUnit
        /// base. A caller must cast the result to reach members such as Value or Decade, which only
        /// the concrete unit classes declare.
        /// </summary>
        public static TimescaleUnit GetTimescaleUnit(
            this DateTimeMagnitude magnitude,
            VagueLocalJulianSecond moment)
        {
            // A null moment returns null before the switch is reached, so even a magnitude with no
            // case does not throw here.
            if (moment == null)
            {
                return null;
            }

            // Each case calls the extension method in static form, which behaves the same as
            // moment.GetXUnit(), and returns a subclass of TimescaleUnit.
            switch (magnitude)
            {

                case DateTimeMagnitude.Decagigennium:
                    return VagueLocalJulianSecondDecagigenniumUnitExt.GetDecagigenniumUnit(
                        moment);
                case DateTimeMagnitude.Gigennium:
                    return VagueLocalJulianSecondGigenniumUnitExt.GetGigenniumUnit(
                        moment);
                case DateTimeMagnitude.Hectomegennium:
                    return VagueLocalJulianSecondHectomegenniumUnitExt.GetHectomegenniumUnit(
                        moment);
                case DateTimeMagnitude.Decamegennium:
                    return VagueLocalJulianSecondDecamegenniumUnitExt.GetDecamegenniumUnit(
                        moment);
                case DateTimeMagnitude.Megennium:
                    return VagueLocalJulianSecondMegenniumUnitExt.GetMegenniumUnit(
                        moment);
                case DateTimeMagnitude.Hectomillennium:
                    return VagueLocalJulianSecondHectomillenniumUnitExt.GetHectomillenniumUnit(
						moment);
				case DateTimeMagnitude.Decamillennium:
                    return VagueLocalJulianSecondDecamillenniumUnitExt.GetDecamillenniumUnit(
						moment);
				case DateTimeMagnitude.Millennium:
                    return VagueLocalJulianSecondMillenniumUnitExt.GetMillenniumUnit(
						moment);
                case DateTimeMagnitude.Century:
                    return VagueLocalJulianSecondCenturyUnitExt.GetCenturyUnit(
                        moment);
                case DateTimeMagnitude.Decade:
                    return VagueLocalJulianSecondDecadeUnitExt.GetDecadeUnit(
                        moment);
                case DateTimeMagnitude.Year:
                    return VagueLocalJulianSecondYearUnitExt.GetYearUnit(
                        moment);
                // From Month downward the extension names carry the whole chain of fields from
                // year to that magnitude, such as GetYearMonthUnit for Month.
                case DateTimeMagnitude.Month:
                    return VagueLocalJulianSecondYearMonthUnitExt.GetYearMonthUnit(
                        moment);
                case DateTimeMagnitude.Day:
                    return VagueLocalJulianSecondYearMonthDayUnitExt.GetYearMonthDayUnit(
                        moment);
                case DateTimeMagnitude.Hour:
                    return VagueLocalJulianSecondYearMonthDayHourUnitExt.GetYearMonthDayHourUnit(
                        moment);
                case DateTimeMagnitude.Minute:
                    return VagueLocalJulianSecondYearMonthDayHourMinuteUnitExt.GetYearMonthDayHourMinuteUnit(
                        moment);
                case DateTimeMagnitude.Second:
                    return VagueLocalJulianSecondYearMonthDayHourMinuteSecondUnitExt.GetYearMonthDayHourMinuteSecondUnit(
                        moment);

                // Reached by any enum value without a case, including integers cast to
                // DateTimeMagnitude outside its declared members. The exception keeps this case
                // apart from the null that is returned for a null moment.
                default:
                    throw new NotImplementedException(
                        "Missing code for a DateTimeMagnitude value in the DateTimeMagnitudeToPeriodTimescaleUnitsExt.GetTimescaleUnit method.");
            }
        }


        /// <summary>
        /// Returns the units at the two ends of period at the given magnitude as one object. Both
        /// ends are converted independently with the same extension, so the result describes only
        /// the units at the ends and not the units between them.
        /// </summary>
        public static IPeriodTimescaleUnits<TimescaleUnit> GetPeriodTimescaleUnits(
            this DateTimeMagnitude magnitude,
            VagueLocalJulianSecondInterval period)
        {
            // A null period returns null. A non-null period whose Begin or End is null reaches the
            // per-magnitude extension, which returns null for Decagigennium, Decamegennium,
            // Century and Decade; the PeriodTimescaleUnits constructor then throws
            // ArgumentNullException.
            if (period == null)
            {
                return null;
            }

            // Each case builds the typed wrapper for its magnitude. Returning it as
            // IPeriodTimescaleUnits<TimescaleUnit> compiles only because that interface is
            // covariant in its type parameter.
            switch (magnitude)
            {

                case DateTimeMagnitude.Decagigennium:
                    return new DecagigenniumUnits(
                        VagueLocalJulianSecondDecagigenniumUnitExt.GetDecagigenniumUnit(
                            period.Begin),
                        VagueLocalJulianSecondDecagigenniumUnitExt.GetDecagigenniumUnit(
                            period.End));
                case DateTimeMagnitude.Gigennium:
                    return new GigenniumUnits(
                        VagueLocalJulianSecondGigenniumUnitExt.GetGigenniumUnit(
                            period.Begin),
                        VagueLocalJulianSecondGigenniumUnitExt.GetGigenniumUnit(
                            period.End));
                case DateTimeMagnitude.Hectomegennium:
                    return new HectomegenniumUnits(
                        VagueLocalJulianSecondHectomegenniumUnitExt.GetHectomegenniumUnit(
                            period.Begin),
                        VagueLocalJulianSecondHectomegenniumUnitExt.GetHectomegenniumUnit(
                            period.End));
                case DateTimeMagnitude.Decamegennium:
                    return new DecamegenniumUnits(
                        VagueLocalJulianSecondDecamegenniumUnitExt.GetDecamegenniumUnit(
                            period.Begin),
                        VagueLocalJulianSecondDecamegenniumUnitExt.GetDecamegenniumUnit(
                            period.End));
                case DateTimeMagnitude.Megennium:
                    return new MegenniumUnits(
                        VagueLocalJulianSecondMegenniumUnitExt.GetMegenniumUnit(
                            period.Begin),
                        VagueLocalJulianSecondMegenniumUnitExt.GetMegenniumUnit(
                            period.End));
                case DateTimeMagnitude.Hectomillennium:
                    return new HectomillenniumUnits(
						VagueLocalJulianSecondHectomillenniumUnitExt.GetHectomillenniumUnit(
							period.Begin),
						VagueLocalJulianSecondHectomillenniumUnitExt.GetHectomillenniumUnit(
							period.End));
				case DateTimeMagnitude.Decamillennium:
                    return new DecamillenniumUnits(
						VagueLocalJulianSecondDecamillenniumUnitExt.GetDecamillenniumUnit(
							period.Begin),
						VagueLocalJulianSecondDecamillenniumUnitExt.GetDecamillenniumUnit(
							period.End));
				case DateTimeMagnitude.Millennium:
                    return new MillenniumUnits(
						VagueLocalJulianSecondMillenniumUnitExt.GetMillenniumUnit(
							period.Begin),
						VagueLocalJulianSecondMillenniumUnitExt.GetMillenniumUnit(
							period.End));
                case DateTimeMagnitude.Century:
                    return new CenturyUnits(
                        VagueLocalJulianSecondCenturyUnitExt.GetCenturyUnit(
                            period.Begin),
                        VagueLocalJulianSecondCenturyUnitExt.GetCenturyUnit(
                            period.End));
                case DateTimeMagnitude.Decade:
                    return new DecadeUnits(
                        VagueLocalJulianSecondDecadeUnitExt.GetDecadeUnit(
                            period.Begin),
                        VagueLocalJulianSecondDecadeUnitExt.GetDecadeUnit(
                            period.End));
                case DateTimeMagnitude.Year:
                    return new YearUnits(
                        VagueLocalJulianSecondYearUnitExt.GetYearUnit(
                            period.Begin),
                        VagueLocalJulianSecondYearUnitExt.GetYearUnit(
                            period.End));
                case DateTimeMagnitude.Month:
                    return new YearMonthUnits(
                        VagueLocalJulianSecondYearMonthUnitExt.GetYearMonthUnit(
                            period.Begin),
                        VagueLocalJulianSecondYearMonthUnitExt.GetYearMonthUnit(
                            period.End));
                case DateTimeMagnitude.Day:
                    return new YearMonthDayUnits(
                        VagueLocalJulianSecondYearMonthDayUnitExt.GetYearMonthDayUnit(
                            period.Begin),
                        VagueLocalJulianSecondYearMonthDayUnitExt.GetYearMonthDayUnit(
                            period.End));
                case DateTimeMagnitude.Hour:
                    return new YearMonthDayHourUnits(
                        VagueLocalJulianSecondYearMonthDayHourUnitExt.GetYearMonthDayHourUnit(
                            period.Begin),
                        VagueLocalJulianSecondYearMonthDayHourUnitExt.GetYearMonthDayHourUnit(
                            period.End));
                case DateTimeMagnitude.Minute:
                    return new YearMonthDayHourMinuteUnits(
                        VagueLocalJulianSecondYearMonthDayHourMinuteUnitExt.GetYearMonthDayHourMinuteUnit(
                            period.Begin),
                        VagueLocalJulianSecondYearMonthDayHourMinuteUnitExt.GetYearMonthDayHourMinuteUnit(
                            period.End));
                case DateTimeMagnitude.Second:
                    return new YearMonthDayHourMinuteSecondUnits(
                        VagueLocalJulianSecondYearMonthDayHourMinuteSecondUnitExt.GetYearMonthDayHourMinuteSecondUnit(
                            period.Begin),
                        VagueLocalJulianSecondYearMonthDayHourMinuteSecondUnitExt.GetYearMonthDayHourMinuteSecondUnit(
                            period.End));

                // As in GetTimescaleUnit, a magnitude without a case throws, but only after the
                // null check on period has passed.
                default:
                    throw new NotImplementedException(
                        "Missing code for a DateTimeMagnitude value in the DateTimeMagnitudeToPeriodTimescaleUnitsExt.GetPeriodTimescaleUnits method.");
            }
        }
    }
}
