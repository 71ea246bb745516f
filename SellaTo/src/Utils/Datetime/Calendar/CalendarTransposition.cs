/*
 * Moves a vague local Julian second into another calendar partition in one of two ways. Conversion
 * keeps the stored instant and only changes the partition label. Switching keeps the written date
 * fields and recomputes the instant they denote in the target calendar. Switching at Year
 * magnitude or above reads the unit count and hands it to the high-magnitude builder, which
 * centres a reference date inside that unit. When the mixed Julian-Gregorian partition is the
 * target and the value is not already in it, every path checks that both calendars agree at the
 * value's magnitude and throws NotSupportedException otherwise.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using System;
using System.Linq;
using System.Text;

namespace SellaTo.Utils.Datetime.Calendar
{
    /// <summary>
    /// Pairs a target partition with a mode and has no behaviour beyond being passed to Transpose.
    /// </summary>
    public class CalendarTransposition
    {

        /// <summary>
        /// No null checks happen here, but Transpose and the methods it calls reject a null target
        /// partition with ArgumentNullException.
        /// </summary>
        public CalendarTransposition(CalendarPartition targetPartition, CalendarTranspositionMode mode)
        {

            TargetPartition = targetPartition;
            Mode = mode;

        }

        public CalendarPartition TargetPartition { get; }
        public CalendarTranspositionMode Mode     { get; }

        public static VagueLocalJulianSecond Transpose(VagueLocalJulianSecond vljs, CalendarTransposition transposition)
        {

            if (vljs == null)
                throw new ArgumentNullException(nameof(vljs));
            if (transposition == null)
                throw new ArgumentNullException(nameof(transposition));

            // Any mode other than Convert, including values outside the named members, takes the
            // switching path.
            if (transposition.Mode == CalendarTranspositionMode.Convert)
                return ConvertVagueLocalJulianSecond(vljs, transposition.TargetPartition);
            else
                return SwitchVagueLocalJulianSecond(vljs, transposition.TargetPartition);

        }

        /// <summary>
        /// Keeps the written calendar fields (year, month, day, time of day) and finds the instant
        /// those fields denote in the target calendar, so the underlying Julian second generally
        /// changes.
        /// </summary>
        public static VagueLocalJulianSecond SwitchVagueLocalJulianSecond(VagueLocalJulianSecond vljs, CalendarPartition targetPartition)
        {

            if (vljs == null)
                throw new ArgumentNullException(nameof(vljs));
            if (targetPartition == null)
                throw new ArgumentNullException(nameof(targetPartition));

            // Partitions are shared instances, so this is a reference comparison, and an already
            // matching value is returned unchanged rather than rebuilt.
            if (vljs.Calendar == targetPartition)
                return vljs;

            // Magnitudes comparing at or above Year keep only the unit count read in the source
            // calendar. For example, century 20 of the source becomes century 20 of the target,
            // rebuilt around its midpoint.
            if (vljs.Magnitude >= DateTimeMagnitude.Year)
            {

                // Unit counts are read from the source calendar's local fields, so the count kept
                // is the one written in the source.
                IDateUnitInfo info = vljs.GetDateTimeTimezoneCalendarUnitInfo();
                long magnitudeReferenceValue;

                switch (vljs.Magnitude)
                {

                    case DateTimeMagnitude.Decagigennium       : magnitudeReferenceValue = info.Decagigennium;        break;
                    case DateTimeMagnitude.Gigennium           : magnitudeReferenceValue = info.Gigennium;            break;
                    case DateTimeMagnitude.Hectomegennium      : magnitudeReferenceValue = info.Hectomegennium;       break;
                    case DateTimeMagnitude.Decamegennium       : magnitudeReferenceValue = info.Decamegennium;        break;
                    case DateTimeMagnitude.Megennium           : magnitudeReferenceValue = info.Megennium;            break;
                    case DateTimeMagnitude.Hectomillennium     : magnitudeReferenceValue = info.Hectomillennium;      break;
                    case DateTimeMagnitude.Decamillennium      : magnitudeReferenceValue = info.Decamillennium;       break;
                    case DateTimeMagnitude.Millennium          : magnitudeReferenceValue = info.Millennium;           break;
                    case DateTimeMagnitude.Century             : magnitudeReferenceValue = info.Century;              break;
                    case DateTimeMagnitude.Decade              : magnitudeReferenceValue = info.Decade;               break;
                    case DateTimeMagnitude.Year                : magnitudeReferenceValue = info.Year;                 break;

                    // Reached for any magnitude at or above Year that has no case here.
                    default: throw new NotSupportedException("Magnitude not supported.");
                }

                // Only the first offset entry is passed, and the builder rebuilds the pair from
                // that single offset, so a differing second entry is not carried over.
                return GetVagueLocalJulianSecondForHighMagnitude(
                    magnitudeReferenceValue,
                    vljs.UtcOffsets?.FirstEntry,
                    vljs.Magnitude,
                    targetPartition);
                
            }

            // Assigned in every branch that does not throw, so it is set before the return.
            JulianSecond js;

            // Year, month, day and time of day are read below, so the written date and time of the
            // source are kept in the target calendar.
            IDateTimeUnitInfo dateUnitInfo = vljs.GetDateTimeTimezoneCalendarUnitInfo();
            YearMonthDayHourMinuteSecondNotation writtenDate = new YearMonthDayHourMinuteSecondNotation(
                dateUnitInfo.Year, dateUnitInfo.Month, dateUnitInfo.Day, dateUnitInfo.Hour, dateUnitInfo.Minute, dateUnitInfo.Second);

            // Example with no offset: a Gregorian source showing 1582-10-15 12:00 becomes, for a
            // Julian target, Julian 1582-10-15 12:00, an instant ten days later.
            if (targetPartition == CalendarPartition.Julian)
            {
                js = new JulianSecond(new DateTimeJulianCalendarWithoutYearZero(writtenDate).JulianSecond);
            }
            else if (targetPartition == CalendarPartition.JulianGregorian)
            {

                // The mixed target computes the instant with the Julian rules, then rejects it
                // unless the Gregorian reading agrees at this magnitude.
                js = new JulianSecond(new DateTimeJulianCalendarWithoutYearZero(writtenDate).JulianSecond);

                if (!new DateTimeTimezoneJulianGregorianCalendarWithoutYearZeroUnitInfo(js).CalendarsAreMatching(vljs.Magnitude))
                    throw new NotSupportedException("The Julian and the Gregorian calendar have different values for the specified date.");

            }
            else if (targetPartition == CalendarPartition.Gregorian)
            {
                js = new JulianSecond(new DateTimeGregorianCalendarWithoutYearZero(writtenDate).JulianSecond);
            }
            else
            {
                throw new NotImplementedException($"Missing implementation for target parition {targetPartition}.");
            }

            // js is the local date and time; the stored second is universal time.
            return new VagueLocalJulianSecond(js - (vljs.UtcOffsets?.FirstEntry.SecondsTotal ?? 0), new DateTimePartitionUnit(vljs.Magnitude, targetPartition, vljs.UtcOffsets));

        }

        /// <summary>
        /// Keeps the stored universal second and the offsets and only relabels the partition, so
        /// the displayed fields may change; for example, Julian 1582-10-05 becomes Gregorian
        /// 1582-10-15.
        /// </summary>
        public static VagueLocalJulianSecond ConvertVagueLocalJulianSecond(VagueLocalJulianSecond vljs, CalendarPartition targetPartition)
        {

            if (vljs == null)
                throw new ArgumentNullException(nameof(vljs));

            if (targetPartition == null)
                throw new ArgumentNullException(nameof(targetPartition));

            if (vljs.Calendar == targetPartition)
                return vljs;

            if (targetPartition == CalendarPartition.JulianGregorian)
            {

                // The check runs on the local reading of the unchanged instant, with the first
                // offset applied.
                if (!new DateTimeTimezoneJulianGregorianCalendarWithoutYearZeroUnitInfo((JulianSecond)vljs.JulianSecond, vljs.UtcOffsets?.FirstEntry).CalendarsAreMatching(vljs.Magnitude))
                    throw new NotSupportedException("The Julian and the Gregorian calendar have different values for the specified date.");

            }

            // The offsets pair is passed on whole, so both entries survive the conversion.
            return new VagueLocalJulianSecond(vljs.JulianSecond, new DateTimePartitionUnit(vljs.Magnitude, targetPartition, vljs.UtcOffsets));

        }

        /// <summary>
        /// Builds a representative instant for a count of large units, centred inside the unit in
        /// local time and shifted back by the optional offset to universal time.
        /// </summary>
        public static VagueLocalJulianSecond GetVagueLocalJulianSecondForHighMagnitude(
            long unitValue, 
            UtcOffset? utcOffset, 
            DateTimeMagnitude magnitude,
            CalendarPartition partition)
        {

            // Zero is rejected, matching calendars without year zero; positive and negative counts
            // are both accepted.
            if (unitValue == 0)
                throw new ArgumentException("A value of 0 is not valid.");

            long years;

            switch (magnitude)
            {

                // Each case takes the last year of the unit and steps half a unit back toward
                // zero. For example, Century 20 gives 2000 - 50 = 1950, and Century -3 gives -300
                // + 50 = -250.
                case DateTimeMagnitude.Decagigennium : years = unitValue * 10_000_000_000 - Math.Sign(unitValue) *  5_000_000_000; break;
                case DateTimeMagnitude.Gigennium     : years = unitValue *  1_000_000_000 - Math.Sign(unitValue) *    500_000_000; break;
                case DateTimeMagnitude.Hectomegennium: years = unitValue *    100_000_000 - Math.Sign(unitValue) *     50_000_000; break;
                case DateTimeMagnitude.Decamegennium : years = unitValue *     10_000_000 - Math.Sign(unitValue) *      5_000_000; break;
                case DateTimeMagnitude.Megennium     : years = unitValue *      1_000_000 - Math.Sign(unitValue) *        500_000; break;
                case DateTimeMagnitude.Hectomillennium     : years = unitValue *      100_000 - Math.Sign(unitValue) *         50_000; break;
                case DateTimeMagnitude.Decamillennium      : years = unitValue *       10_000 - Math.Sign(unitValue) *          5_000; break;
                case DateTimeMagnitude.Millennium          : years = unitValue *        1_000 - Math.Sign(unitValue) *            500; break;
                case DateTimeMagnitude.Century             : years = unitValue *          100 - Math.Sign(unitValue) *             50; break;
                case DateTimeMagnitude.Decade              : years = unitValue *           10 - Math.Sign(unitValue) *              5; break;
                // A single year needs no centring, so the count is the year itself.
                case DateTimeMagnitude.Year                : years = unitValue;                                                        break;

                default: throw new NotSupportedException("Magnitude not supported.");
            }

            // The second of July at noon sits near the middle of the year, so the mean stays
            // inside the intended year when the offset is subtracted to get universal time.
            YearMonthDayHourMinuteSecondNotation magnitudeReferenceDate = new YearMonthDayHourMinuteSecondNotation(years, 7, 1, 12, 0, 0);

            JulianSecond referenceMeanJulianSecondTimezoneAdjusted;

            if (partition == CalendarPartition.Julian)
            {

                // The local mean minus the offset gives universal time; for example, an offset of
                // +3600 moves the instant one hour earlier.
                referenceMeanJulianSecondTimezoneAdjusted = (JulianSecond)(
                    new JulianCalendarWithoutYearZeroVagueDateTime(magnitude, new DateTimeJulianCalendarWithoutYearZero(magnitudeReferenceDate)).MeanJulianSecond -
                    (utcOffset ?? UtcOffset.Empty).SecondsTotal);

            }
            else if (partition == CalendarPartition.JulianGregorian)
            {

                // The mixed partition uses the average of the Julian and Gregorian means, then
                // requires both calendars to agree on the unit at this magnitude.
                referenceMeanJulianSecondTimezoneAdjusted = (JulianSecond)(
                    MathUtils.Average(
                        new JulianCalendarWithoutYearZeroVagueDateTime(magnitude, new DateTimeJulianCalendarWithoutYearZero(magnitudeReferenceDate)).MeanJulianSecond,
                        new GregorianCalendarWithoutYearZeroVagueDateTime(magnitude, new DateTimeGregorianCalendarWithoutYearZero(magnitudeReferenceDate)).MeanJulianSecond) -
                    (utcOffset ?? UtcOffset.Empty).SecondsTotal);

                if (!new DateTimeTimezoneJulianGregorianCalendarWithoutYearZeroUnitInfo(referenceMeanJulianSecondTimezoneAdjusted).CalendarsAreMatching(magnitude))
                    throw new NotSupportedException("The Julian and the Gregorian calendar have different values for the specified date.");

            }
            else if (partition == CalendarPartition.Gregorian)
            {

                referenceMeanJulianSecondTimezoneAdjusted = (JulianSecond)(
                    new GregorianCalendarWithoutYearZeroVagueDateTime(magnitude, new DateTimeGregorianCalendarWithoutYearZero(magnitudeReferenceDate)).MeanJulianSecond -
                    (utcOffset ?? UtcOffset.Empty).SecondsTotal);

            }
            else
            {
                throw new ArgumentException("Calendar not supported.");
            }

            // A single offset is stored as a pair with equal entries, and without an offset the
            // pair stays null.
            return new VagueLocalJulianSecond(referenceMeanJulianSecondTimezoneAdjusted, new DateTimePartitionUnit(magnitude, partition, utcOffset == null ? null : new UtcOffsetPair(utcOffset.Value, utcOffset.Value)));

        }

    }
}
