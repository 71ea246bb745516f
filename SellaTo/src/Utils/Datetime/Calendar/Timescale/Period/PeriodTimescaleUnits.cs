/*
 * Stores the units at the start and the end of a period as an immutable pair. Both units must be
 * non-null, and nothing checks their order or compares them.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Datetime.Calendar.Timescale.Period
{
    public class PeriodTimescaleUnits<T> : IPeriodTimescaleUnits<T>
        where T : TimescaleUnit
    {
        public PeriodTimescaleUnits(
            T beginUnit,
            T endUnit)
        {
            // Begin is checked first, so when both units are null the exception names beginUnit.
            if (beginUnit == null)
            {
                throw new ArgumentNullException(
                    "beginUnit");
            }

            if (endUnit == null)
            {
                throw new ArgumentNullException(
                    "endUnit");
            }

            this.BeginUnit = beginUnit;
            this.EndUnit = endUnit;
        }

        public T BeginUnit { get; }
        public T EndUnit { get; }
    }
}
