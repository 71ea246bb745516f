/*
 * Holds a magnitude, a calendar partition and optional UTC offsets, and compares instances by
 * value. Two units are equal only when their magnitudes match, they share the same calendar
 * instance, and their offsets are both absent or equal.
 */
using System;

namespace SellaTo.Utils.Datetime
{
    public class DateTimePartitionUnit // immutable
    {
        public DateTimePartitionUnit(DateTimeMagnitude magnitude, Calendar.CalendarPartition calendar, UtcOffsetPair? utcOffsets)
        {
            // GetHashCode reads Calendar.CharValue, so a null calendar would fail there.
            if (calendar == null)
            {
                throw new ArgumentNullException(nameof(calendar));
            }
            Magnitude = magnitude;
            Calendar = calendar;
            UtcOffsets = utcOffsets;
        }
        public DateTimeMagnitude Magnitude { get; private set; }
        public Calendar.CalendarPartition Calendar { get; }
        public UtcOffsetPair? UtcOffsets { get; }

        public override bool Equals(object obj)
        {
            if (!(obj is DateTimePartitionUnit))
                return false; // if obj is null, this returns false, unlike as
            DateTimePartitionUnit p = (DateTimePartitionUnit)obj;
            // The object casts compare calendars by reference, ignoring any == overload, so
            // equivalent but distinct partitions count as different.
            if (Magnitude != p.Magnitude || (object)Calendar != (object)p.Calendar)
                return false;
            UtcOffsetPair? left = UtcOffsets, right = p.UtcOffsets;
            if (left.HasValue != right.HasValue)
                return false;
            else if (!left.HasValue) // They're both null
                return true; // They're both null => equal
            else
                return left.GetValueOrDefault() == right.GetValueOrDefault();
        }
        public static bool operator ==(DateTimePartitionUnit a, DateTimePartitionUnit b)
        {
            // The static object.Equals returns true when both are null and false when only one is
            // null; otherwise it calls a.Equals(b).
            return Equals(a, b);
        }
        public static bool operator !=(DateTimePartitionUnit a, DateTimePartitionUnit b)
        {
            return !Equals(a, b);
        }

        public override int GetHashCode()
        {
            // Equal units share one calendar instance and thus its CharValue, so their hashes
            // match; absent offsets contribute 0.
            return (int)Magnitude ^ Calendar.CharValue.GetHashCode() ^ (UtcOffsets?.GetHashCode() ?? 0);
        }
    }
}
