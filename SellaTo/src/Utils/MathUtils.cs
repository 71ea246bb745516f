namespace SellaTo.Utils
{
    /// <summary>
    /// Integer arithmetic that neither overflows nor rounds toward zero where the calendars need it.
    /// </summary>
    public static class MathUtils
    {
        /// <summary>
        /// The mean of two values, rounded toward the first; +3600 and +7200 give 5400.
        /// </summary>
        public static int Average(int a, int b)
        {
            return (int)Average((long)a, b);
        }

        /// <summary>
        /// The mean of two values, rounded toward the first.
        /// </summary>
        public static long Average(long a, long b)
        {
            return a + (b - a) / 2;
        }

        /// <summary>
        /// The remainder of a divided by n, in 0..n-1 also for a negative a.
        /// </summary>
        public static long Mod(long a, long n)
        {
            return ((a % n) + n) % n;
        }

        /// <summary>
        /// a divided by n, rounded down also for a negative a.
        /// </summary>
        public static long FloorDiv(long a, long n)
        {
            return (a - Mod(a, n)) / n;
        }
    }
}
