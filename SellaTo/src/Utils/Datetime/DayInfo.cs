namespace SellaTo.Utils.Datetime
{
    public static class DayInfo
    {
        /// <summary>
        /// Seven equals the count of System.DayOfWeek values, Sunday through Saturday.
        /// </summary>
        public const int DaysInWeek = 7;
    }
}
