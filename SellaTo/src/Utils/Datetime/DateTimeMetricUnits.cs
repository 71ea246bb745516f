namespace SellaTo.Utils.Datetime
{
    public static class DateTimeMetricUnits
    {
        public const int SecondsInMinutes = 60;

        /// <summary>
        /// SecondsInHour is SecondsInMinutes times 60: 60 × 60 = 3600.
        /// </summary>
        public const int SecondsInHour = 3600;

        public const int MonthsInYear = 12;
    }
}
