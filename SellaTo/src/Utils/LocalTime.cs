/*
 * An immutable time of day in whole seconds; the three-value constructor rejects any field out of
 * range, and the shorter ones pass zeros through it. Equality compares all three fields and the
 * hash packs them into one number, so the two always agree.
 */
using System;

namespace SellaTo.Utils
{
    /// <summary>
    /// A time of day without a date and a time zone.
    /// </summary>
    [Serializable]
    public struct LocalTime : IEquatable<LocalTime>
    {
        public LocalTime(int hour) : this(hour, 0, 0)
        {
        }

        public LocalTime(int hour, int minute) : this(hour, minute, 0)
        {
        }

        /// <exception cref="ArgumentOutOfRangeException">A value lies outside 0..23, 0..59 or 0..59.</exception>
        public LocalTime(int hour, int minute, int second)
        {
            // The hour is checked first, so when several values are bad the exception names the
            // hour; 60 seconds is refused too.
            if (hour < 0 || hour > 23)
            {
                throw new ArgumentOutOfRangeException(nameof(hour));
            }
            if (minute < 0 || minute > 59)
            {
                throw new ArgumentOutOfRangeException(nameof(minute));
            }
            if (second < 0 || second > 59)
            {
                throw new ArgumentOutOfRangeException(nameof(second));
            }
            Hour = hour;
            Minute = minute;
            Second = second;
        }

        public int Hour { get; }

        public int Minute { get; }

        public int Second { get; }

        public bool Equals(LocalTime other)
        {
            return Hour == other.Hour && Minute == other.Minute && Second == other.Second;
        }

        public override bool Equals(object obj)
        {
            return obj is LocalTime other && Equals(other);
        }

        public override int GetHashCode()
        {
            // Seconds since midnight, distinct for every value: 01:02:03 gives (1*60+2)*60+3 =
            // 3723.
            return (Hour * 60 + Minute) * 60 + Second;
        }

        public override string ToString()
        {
            // default(LocalTime) never passes the checks but still prints "00:00:00".
            return string.Format("{0:D2}:{1:D2}:{2:D2}", Hour, Minute, Second);
        }
    }
}
