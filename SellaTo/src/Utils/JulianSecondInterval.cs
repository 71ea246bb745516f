using System;

namespace SellaTo.Utils
{
    /// <summary>
    /// The seconds from <see cref="Begin"/> to <see cref="End"/>, both included. The order of the
    /// bounds is not checked.
    /// </summary>
    [Serializable]
    public struct JulianSecondInterval : IComparable<JulianSecondInterval>
    {
        public JulianSecondInterval(JulianSecond begin, JulianSecond end)
        {
            Begin = begin;
            End = end;
        }

        public JulianSecond Begin { get; }

        public JulianSecond End { get; }

        /// <summary>
        /// The central second of the interval.
        /// </summary>
        public JulianSecond Median
        {
            get { return JulianSecond.Mean(Begin, End); }
        }

        /// <summary>
        /// Orders by the beginning, then the longer interval first.
        /// </summary>
        public int CompareTo(JulianSecondInterval other)
        {
            var result = Begin.CompareTo(other.Begin);
            return result != 0 ? result : other.End.CompareTo(End);
        }

        public override string ToString()
        {
            return string.Format("[{0}, {1}]", Begin, End);
        }
    }
}
