namespace SellaTo.Utils
{
    public static class DateTimeMagnitudeExt
    {
        /// <summary>
        /// Whether a unit of this magnitude lies inside a unit of the other, larger magnitude.
        /// </summary>
        public static bool IsIncludedIn(this DateTimeMagnitude magnitude, DateTimeMagnitude other)
        {
            return magnitude < other;
        }
    }
}
