using System;

namespace SellaTo.Utils
{
    /// <summary>
    /// A Julian day number.
    /// </summary>
    [Serializable]
    public struct JulianDay
    {
        public JulianDay(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
