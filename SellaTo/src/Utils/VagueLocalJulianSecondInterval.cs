/*
 * Pairs two vague Julian seconds of the same magnitude into a begin/end interval. It answers
 * containment queries on their raw seconds and exposes calendar unit info for each end. It also
 * builds a widened interval from the start of the begin's unit to the end of the end's unit.
 * Equality is per bound, and ordering uses the widened interval: earlier start first, then the
 * wider interval first.
 */
using System;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using SellaTo.LogicTier;

namespace SellaTo.Utils
{
    public class VagueLocalJulianSecondInterval : IEquatable<VagueLocalJulianSecondInterval>, IComparable, IComparable<VagueLocalJulianSecondInterval>, IPeriodUnitInfos
    {
        private readonly VagueLocalJulianSecond begin;
        private readonly VagueLocalJulianSecond end;

        /// <summary>
        /// Only nulls and a magnitude mismatch are rejected; the constructor does not check that
        /// begin comes before end.
        /// </summary>
        public VagueLocalJulianSecondInterval(VagueLocalJulianSecond begin, VagueLocalJulianSecond end)
        {
            if (begin == null)
            {
                throw new ArgumentNullException("begin");
            }
            if (end == null)
            {
                throw new ArgumentNullException("end");
            }
            if (begin.PartitionUnit.Magnitude != end.PartitionUnit.Magnitude)
            {
                throw new ArgumentException(string.Format("The magnitude of the begin ({0}) and the magnitude of the end ({1}) do not match.", begin.PartitionUnit.Magnitude, end.PartitionUnit.Magnitude));
            }
            this.begin = begin;
            this.end = end;
        }

        public DateTimeMagnitude Magnitude
        {
            get { return begin.PartitionUnit.Magnitude; }
        }

        public VagueLocalJulianSecond Begin
        {
            get { return this.begin; }
        }

        public VagueLocalJulianSecond End
        {
            get { return this.end; }
        }

        /// <summary>
        /// A Moment is reported when both bounds are equal, meaning the same second and the same
        /// partition unit.
        /// </summary>
        public DateTimeScope Scope
        {
            get { return (this.begin == this.end ? DateTimeScope.Moment : DateTimeScope.Period); }
        }

        /// <summary>
        /// The unit info is rebuilt from the bound on every read.
        /// </summary>
        public IDateTimeNullableTimezoneCalendarUnitInfo BeginUnitInfo
        {
            get { return Begin.GetDateTimeTimezoneCalendarUnitInfo(); }
        }

        public IDateTimeNullableTimezoneCalendarUnitInfo EndUnitInfo
        {
            get { return End.GetDateTimeTimezoneCalendarUnitInfo(); }
        }
        /// <summary>
        /// Takes the begin bound's unit start and the end bound's unit end. For example, at day
        /// magnitude, an interval from a second in day 1 to a second in day 3 spans from the start
        /// of day 1 to the end of day 3.
        /// </summary>
        public JulianSecondInterval DefaultMagnitudeInterval
        {
            get { return new JulianSecondInterval(begin.DefaultMagnitudeInterval.Begin, end.DefaultMagnitudeInterval.End); }
        }
        /// <summary>
        /// Containment compares raw seconds inclusively and ignores magnitude, so an interval with
        /// identical bounds counts as inside.
        /// </summary>
        public bool IsInside(VagueLocalJulianSecondInterval other)
        {
            if (this.begin.JulianSecond >= other.begin.JulianSecond && this.end.JulianSecond <= other.end.JulianSecond)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same inclusive bound test as IsInside, but it also requires both intervals to have
        /// exactly the same magnitude.
        /// </summary>
        public bool IsInsideSameMagnitude(VagueLocalJulianSecondInterval other)
        {
            if (this.Magnitude != other.Magnitude)
            {
                return false;
            }
            if (this.begin.JulianSecond >= other.begin.JulianSecond && this.end.JulianSecond <= other.end.JulianSecond)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The test passes only when this interval's magnitude IsIncludedIn the other's, and then
        /// the same inclusive bound check applies.
        /// </summary>
        public bool IsInsideHigherMagnitude(VagueLocalJulianSecondInterval other)
        {
            if (!this.Magnitude.IsIncludedIn(other.Magnitude))
            {
                return false;
            }
            if (this.begin.JulianSecond >= other.begin.JulianSecond && this.end.JulianSecond <= other.end.JulianSecond)
            {
                return true;
            }
            return false;
        }
        //=============
        // Equals
        //=============
        public override bool Equals(object obj)
        {
            if (!(obj is VagueLocalJulianSecondInterval))
            {
                return false;
            }
            else
            {
                // Each bound is compared with its own == operator, which checks both the second
                // and the partition unit.
                return ((this.begin == ((VagueLocalJulianSecondInterval)obj).begin) && (this.end == ((VagueLocalJulianSecondInterval)obj).end));
            }
        }
        // Implement IEquatable interface
        bool IEquatable<VagueLocalJulianSecondInterval>.Equals(VagueLocalJulianSecondInterval other)
        {
            return this.Equals((object)other);
        }
        public static bool operator ==(VagueLocalJulianSecondInterval a, VagueLocalJulianSecondInterval b)
        {
            // Optimization
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // Check the param is not null
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return (a.begin == b.begin && a.end == b.end);
        }
        public static bool operator !=(VagueLocalJulianSecondInterval a, VagueLocalJulianSecondInterval b)
        {
            return !(a == b);
        }
        /// <summary>
        /// XOR of the bound hashes keeps equal intervals hashing alike. Intervals with swapped
        /// bounds share a hash, and bounds with the same second hash to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return (begin.GetHashCode() ^ end.GetHashCode());
        }
        //=============
        // IComparable
        //=============
        public int CompareTo(object obj)
        {
            // As in the bound type, a null obj fails the type check and throws here, while the
            // generic overload sorts null first.
            if (this.GetType() != obj?.GetType())
            {
                throw new ArgumentException(string.Format("{0} is not of type {1}", nameof(obj), this.GetType()), nameof(obj));
            }
            return Compare(this, obj as VagueLocalJulianSecondInterval);
        }
        public int CompareTo(VagueLocalJulianSecondInterval other)
        {
            return Compare(this, other);
        }
        /// <summary>
        /// Nulls sort first. Otherwise the earlier widened begin comes first. On a tie the ends are
        /// compared in reverse order, so with the usual CompareTo sign, between two intervals
        /// starting at B and ending at E1 &gt; E2, the one ending at E1 sorts first.
        /// </summary>
        public static int Compare(VagueLocalJulianSecondInterval interval1, VagueLocalJulianSecondInterval interval2)
        {
            if ((interval1 == null) && (interval2 == null))
            {
                return 0;
            }
            else if (interval1 == null)
            {
                return -1;
            }
            else if (interval2 == null)
            {
                return 1;
            }
            else
            {
                int t;
                t = interval1.DefaultMagnitudeInterval.Begin.CompareTo(interval2.DefaultMagnitudeInterval.Begin);
                if (t == 0)
                {
                    t = interval2.DefaultMagnitudeInterval.End.CompareTo(interval1.DefaultMagnitudeInterval.End);
                    return t;
                }
                return t;
            }
        }
    }
}
