/*
 * Represents a point in time as a raw Julian second together with a partition unit that supplies
 * its calendar, magnitude and optional UTC offsets. GetMagnitudeInterval widens the point to the
 * calendar unit of a given magnitude that contains it. It does this by shifting into local time,
 * letting a Julian or Gregorian calendar object find the unit's bounds, and shifting back.
 * Ordering goes through that widened interval rather than the raw second, while equality and
 * hashing use the raw second.
 */
using System;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.Utils
{
    public class VagueLocalJulianSecond : IComparable<VagueLocalJulianSecond>
    {
        private readonly long julianSecond;

        /// <summary>
        /// A null partition unit is rejected here, so every property that reads PartitionUnit can
        /// dereference it; the second itself is stored without any range check.
        /// </summary>
        public VagueLocalJulianSecond(long julianSecond, DateTimePartitionUnit partitionUnit)
        {
            if (partitionUnit == null)
            {
                throw new ArgumentNullException("partitionUnit");
            }
            this.julianSecond = julianSecond;
            PartitionUnit = partitionUnit;
        }

        public long JulianSecond
        {
            get { return julianSecond; }
        }

        public DateTimePartitionUnit PartitionUnit { get; }

        public DateTimeMagnitude Magnitude
        {
            get { return PartitionUnit.Magnitude; }
        }

        public CalendarPartition Calendar
        {
            get  { return PartitionUnit.Calendar; }
        }

        public UtcOffsetPair? UtcOffsets
        {
            get { return PartitionUnit.UtcOffsets; }
        }

        public JulianSecondInterval DefaultMagnitudeInterval
        {
            get { return GetMagnitudeInterval(PartitionUnit.Magnitude); }
        }

        /// <summary>
        /// The raw second is moved by the average offset total (zero when there are no offsets), so
        /// the calendar works on local time. The unit bounds it returns are then moved back by the
        /// same amount. For example, with an offset of 3600 and a day magnitude, second S becomes
        /// S+3600, the day begins at local B, and the result begins at B-3600.
        /// </summary>
        public JulianSecondInterval GetMagnitudeInterval(DateTimeMagnitude magnitude)
        {
            JulianSecond t1, t2, t3, t4;
            t1 = (JulianSecond)(julianSecond + (PartitionUnit.UtcOffsets?.AverageSecondsTotal ?? 0));
            // The begin bound follows the calendar system at the lower bound of the partition, and
            // the end bound follows the one at the upper bound, so the two ends may use different
            // calendar rules.
            if (PartitionUnit.Calendar.LowerBoundCalendarSystem == CalendarSystem.Julian)
            {
                t2 = (JulianSecond)((long)new Datetime.Calendar.DateTimeJulianCalendarWithoutYearZero(t1).GetDefaultMagnitudeInterval(magnitude).Begin - (PartitionUnit.UtcOffsets?.AverageSecondsTotal ?? 0));
            }
            else if (PartitionUnit.Calendar.LowerBoundCalendarSystem == CalendarSystem.Gregorian)
            {
                t2 = (JulianSecond)((long)new Datetime.Calendar.DateTimeGregorianCalendarWithoutYearZero(t1).GetDefaultMagnitudeInterval(magnitude).Begin - (PartitionUnit.UtcOffsets?.AverageSecondsTotal ?? 0));
            }
            else
            {
                // Only the Julian and Gregorian systems are handled here; any other lower-bound
                // system throws.
                throw new NotImplementedException("Missing code for a PartitionUnit.Calendar.LowerBoundCalendarSystem value in the VagueLocalJulianSecond.GetMagnitudeInterval method.");
            }

            // Same shifted value as t1; it feeds the end-bound calculation.
            t3 = (JulianSecond)(julianSecond + (PartitionUnit.UtcOffsets?.AverageSecondsTotal ?? 0));
            if (PartitionUnit.Calendar.UpperBoundCalendarSystem == CalendarSystem.Gregorian)
            {
                t4 = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(t3).GetDefaultMagnitudeInterval(magnitude).End - (PartitionUnit.UtcOffsets?.AverageSecondsTotal ?? 0));
            }
            else if (PartitionUnit.Calendar.UpperBoundCalendarSystem == CalendarSystem.Julian)
            {
                t4 = (JulianSecond)((long)new DateTimeJulianCalendarWithoutYearZero(t3).GetDefaultMagnitudeInterval(magnitude).End - (PartitionUnit.UtcOffsets?.AverageSecondsTotal ?? 0));
            }
            else
            {
                // Only Gregorian and Julian are handled for the upper bound; any other value
                // throws.
                throw new NotImplementedException("Missing code for a PartitionUnit.Calendar.UpperBoundCalendarSystem value in the VagueLocalJulianSecond.GetMagnitudeInterval method.");
            }

            return new JulianSecondInterval(t2, t4);
        }

        public IDateTimeNullableTimezoneCalendarUnitInfo GetDateTimeTimezoneCalendarUnitInfo()
        {
            // The unit-info type is chosen by the calendar partition, with three partitions
            // supported and others throwing. It receives the unshifted second and the first offset
            // entry, which is null when there are no offsets.
            if (Calendar == CalendarPartition.Julian)
            {
                return new DateTimeTimezoneJulianCalendarWithoutYearZeroUnitInfo((JulianSecond)julianSecond, UtcOffsets?.FirstEntry);
            }
            else if (Calendar == CalendarPartition.JulianGregorian)
            {
                return new DateTimeTimezoneJulianGregorianCalendarWithoutYearZeroUnitInfo((JulianSecond)julianSecond, UtcOffsets?.FirstEntry);
            }
            else if (Calendar == CalendarPartition.Gregorian)
            {
                return new DateTimeTimezoneGregorianCalendarWithoutYearZeroUnitInfo((JulianSecond)julianSecond, UtcOffsets?.FirstEntry);
            }
            else
            {
                throw new NotImplementedException("Missing code for a CalendarPartition value in the VagueLocalJulianSecond.GetDateTimeTimezoneCalendarUnitInfo method.");
            }
        }

        /// <summary>
        /// Two values are equal only when both the second and the partition unit match under the
        /// partition unit's == operator.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is VagueLocalJulianSecond))
            {
                return false;
            }
            else
            {
                return
                    this.julianSecond == ((VagueLocalJulianSecond)obj).julianSecond
                    &&
                    this.PartitionUnit == ((VagueLocalJulianSecond)obj).PartitionUnit;
            }
        }
        /// <summary>
        /// Object.Equals deals with a null on either side before calling Equals, so these operators
        /// can be used to test for null without throwing.
        /// </summary>
        public static bool operator ==(VagueLocalJulianSecond a, VagueLocalJulianSecond b)
        {
            return Object.Equals(a, b);
        }
        public static bool operator !=(VagueLocalJulianSecond a, VagueLocalJulianSecond b)
        {
            return !Object.Equals(a, b);
        }
        /// <summary>
        /// Only the second is hashed, which stays consistent with Equals because equal values
        /// always share the same second.
        /// </summary>
        public override int GetHashCode()
        {
            return julianSecond.GetHashCode();
        }



        /// <summary>
        /// A null obj has no type, so it fails this check and throws, whereas the generic overload
        /// accepts null. The check also requires the exact runtime type, so subclasses are
        /// rejected.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (this.GetType() != obj?.GetType())
            {
                throw new ArgumentException(string.Format("{0} is not of type {1}", nameof(obj), this.GetType()), nameof(obj));
            }
            return Compare(this, obj as VagueLocalJulianSecond);
        }
        public int CompareTo(VagueLocalJulianSecond other)
        {
            return Compare(this, other);
        }
        /// <summary>
        /// Null sorts before any value. Non-null values are ordered by their default magnitude
        /// intervals, not by the raw second, so the ordering depends on the calendar unit each
        /// value falls in.
        /// </summary>
        public static int Compare(VagueLocalJulianSecond v1, VagueLocalJulianSecond v2)
        {
            if ((v1 == null) && (v2 == null))
            {
                return 0;
            }
            else if (v1 == null)
            {
                return -1;
            }
            else if (v2 == null)
            {
                return 1;
            }
            else
            {
                return v1.DefaultMagnitudeInterval.CompareTo(v2.DefaultMagnitudeInterval);
            }
        }
    }
}
