using System;

namespace SellaTo.Utils
{
    /// <summary>
    /// The difference of a local time to universal time, in whole minutes. UTC+01:00 is +60 minutes
    /// or +3600 seconds: the local time is the universal time plus the offset.
    /// </summary>
    [Serializable]
    public struct UtcOffset : IEquatable<UtcOffset>
    {
        private readonly int minutesTotal;

        /// <summary>
        /// The offset of zero, used where no offset is given.
        /// </summary>
        public static readonly UtcOffset Empty = new UtcOffset(0);

        public UtcOffset(int minutesTotal)
        {
            this.minutesTotal = minutesTotal;
        }

        /// <summary>
        /// Both parts carry the sign: (-9, -30) is -09:30.
        /// </summary>
        public UtcOffset(int hours, int minutes) : this(hours * 60 + minutes)
        {
        }

        /// <param name="sign">-1 for an offset west of Greenwich, otherwise 0 or 1.</param>
        public UtcOffset(int sign, uint hours, uint minutes) : this(Math.Sign(sign) * (int)(hours * 60 + minutes))
        {
        }

        public int Sign
        {
            get { return Math.Sign(minutesTotal); }
        }

        public uint Hours
        {
            get { return (uint)(Math.Abs(minutesTotal) / 60); }
        }

        public uint Minutes
        {
            get { return (uint)(Math.Abs(minutesTotal) % 60); }
        }

        public int MinutesTotal
        {
            get { return minutesTotal; }
        }

        public int SecondsTotal
        {
            get { return minutesTotal * 60; }
        }

        public static bool operator ==(UtcOffset a, UtcOffset b)
        {
            return a.minutesTotal == b.minutesTotal;
        }

        public static bool operator !=(UtcOffset a, UtcOffset b)
        {
            return a.minutesTotal != b.minutesTotal;
        }

        public bool Equals(UtcOffset other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is UtcOffset other && this == other;
        }

        public override int GetHashCode()
        {
            return minutesTotal;
        }

        /// <summary>
        /// The offset as "+01:00" or "-09:30".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}{1:D2}:{2:D2}", minutesTotal < 0 ? "-" : "+", Hours, Minutes);
        }
    }
}
