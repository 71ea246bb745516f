namespace SellaTo.Utils.Datetime
{
    public enum DateTimeMonthOfYear
    {
        /// <summary>
        /// Numbering starts at 1, so December is 12, matching MonthsInYear.
        /// </summary>
        January = 1,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December,
    }
}
