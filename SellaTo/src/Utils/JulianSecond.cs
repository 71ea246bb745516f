using System;

namespace SellaTo.Utils
{
    /// <summary>
    /// A count of seconds in universal time; second 0 is the beginning of Julian day 0 at noon.
    /// </summary>
    [Serializable]
    public struct JulianSecond : IComparable<JulianSecond>, IEquatable<JulianSecond>
    {
        public const long SecondsPerDay = 86400;

        public const long SecondsPerHour = 3600;

        // About 1e11 Julian years on each side of Julian day 0, so that the date arithmetic of
        // the calendars (day counts times 86400, plus half a day) stays inside a long.
        private const long MinSeconds = -3155760000000000000L;
        private const long MaxSeconds = 3155760000000000000L;

        public static readonly JulianSecond MinValue = new JulianSecond(MinSeconds);

        public static readonly JulianSecond MaxValue = new JulianSecond(MaxSeconds);

        /// <exception cref="ArgumentOutOfRangeException">The value lies outside MinValue..MaxValue.</exception>
        public JulianSecond(long value)
        {
            if (value < MinSeconds || value > MaxSeconds)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, "The Julian second is too small or too large.");
            }
            Value = value;
        }

        public long Value { get; }

        /// <summary>
        /// The second halfway between two seconds, rounded toward the first.
        /// </summary>
        public static JulianSecond Mean(JulianSecond a, JulianSecond b)
        {
            return new JulianSecond(MathUtils.Average(a.Value, b.Value));
        }

        public static implicit operator long(JulianSecond julianSecond)
        {
            return julianSecond.Value;
        }

        public static explicit operator JulianSecond(long value)
        {
            return new JulianSecond(value);
        }

        public int CompareTo(JulianSecond other)
        {
            return Value.CompareTo(other.Value);
        }

        public bool Equals(JulianSecond other)
        {
            return Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            return obj is JulianSecond other && Equals(other);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
