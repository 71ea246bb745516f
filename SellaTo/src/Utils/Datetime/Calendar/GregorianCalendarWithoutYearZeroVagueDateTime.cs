
/*
 * Turns a Gregorian date with no year zero and a magnitude into a window of JulianSeconds. The
 * window's lower bound, upper bound and midpoint are fixed in the constructor and exposed through
 * the QualifiedDateTime overrides. For Month, Year and larger magnitudes, the window runs from the
 * first second of the unit's first year or month to one second before the next unit starts. Every
 * such boundary is moved 21600 seconds earlier than the boundary date's own JulianSecond, and the
 * midpoint comes from JulianSecond.Mean of the two bounds. For Day, Hour, Minute and Second, the
 * window is instead centred on the date's own JulianSecond, and that second is the mean.
 */
namespace SellaTo.Utils.Datetime.Calendar
{
    /// <summary>
    /// Admits vague dates but in different magnitudes.
    /// Plus all dates has low level precision in seconds.
    /// Ex. I'm able to represent vague dates using century, days, hours, minutes and seconds.
    /// It fits better with geological timeline that doesn't have enough historical information.
    /// </summary>
    public class GregorianCalendarWithoutYearZeroVagueDateTime : QualifiedDateTime
    {
        /// <summary>
        /// Set once in the constructor; it picks which switch case fills the three bounds.
        /// </summary>
        public override DateTimeMagnitude Magnitude { get; }

        /// <summary>
        /// Holds the date passed to the constructor shown, which always assigns it.
        /// </summary>
        public DateTimeGregorianCalendarWithoutYearZero? Date { get; }

        /// <summary>
        /// Lower bound, upper bound and midpoint of the window, written only in the constructor and
        /// returned unchanged by the three overrides. A magnitude that matches no switch case
        /// leaves all three at the default JulianSecond.
        /// </summary>
        private readonly JulianSecond minJulianSecond;
        private readonly JulianSecond maxJulianSecond;
        private readonly JulianSecond meanJulianSecond;

        public GregorianCalendarWithoutYearZeroVagueDateTime(DateTimeMagnitude magnitude, DateTimeGregorianCalendarWithoutYearZero date)
        {
            this.Magnitude = magnitude;
            this.Date = date;
            // Each magnitude from Decade up to Decagigennium splits its unit number n the same
            // way: positive, exactly -1, and any other value. This split makes unit -1 end where
            // year 1 begins, and no unit counts a year 0.
            switch (magnitude)
            {
                case DateTimeMagnitude.Decagigennium:
                    // A positive unit n covers years (n-1)*size+1 through n*size. The upper bound
                    // is one second before year n*size+1 starts. For n = 1 that is year 1 through
                    // the last second of year 10000000000.
                    if (date.Decagigennium > 0)
                    {
                        // The same 21600 seconds come off both ends of the window, so the window
                        // keeps the exact length of the calendar unit.
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Decagigennium - 1) * 10000000000 + 1, 1, 1).JulianSecond - 21600);
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Decagigennium * 10000000000 + 1, 1, 1).JulianSecond - 21600 - 1);
                    }
                    else
                    {
                        // Unit -1 runs from year -size up to the last second before year 1 starts,
                        // because there is no year 0 to end on.
                        if (date.Decagigennium == -1)
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(-10000000000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(1, 1, 1).JulianSecond - 21600 - 1);
                        }
                        else
                        {
                            // Other negative units cover years n*size through (n+1)*size - 1,
                            // using the start of year (n+1)*size minus one second. For n = -2 that
                            // is year -20000000000 through the end of year -10000000001.
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Decagigennium * 10000000000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Decagigennium + 1) * 10000000000, 1, 1).JulianSecond - 21600 - 1);
                        }
                    }
                    // The midpoint is derived from the shifted bounds, so it carries the same
                    // 21600-second shift.
                    this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                    break;
                case DateTimeMagnitude.Gigennium:
                    // Same three-way split with a unit of 1000000000 years. For example, Gigennium
                    // 2 spans year 1000000001 through the end of year 2000000000.
                    if (date.Gigennium > 0)
                    {
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Gigennium - 1) * 1000000000 + 1, 1, 1).JulianSecond - 21600);
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Gigennium * 1000000000 + 1, 1, 1).JulianSecond - 21600 - 1);
                    }
                    else
                    {
                        if (date.Gigennium == -1)
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(-1000000000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(1, 1, 1).JulianSecond - 21600 - 1);
                        }
                        else
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Gigennium * 1000000000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Gigennium + 1) * 1000000000, 1, 1).JulianSecond - 21600 - 1);
                        }
                    }
                    this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                    break;
                case DateTimeMagnitude.Hectomegennium:
                    // Unit of 100000000 years. Hectomegennium -3 starts at year -300000000, and
                    // its upper bound is one second before year -200000000 starts, which is the
                    // end of year -200000001.
                    if (date.Hectomegennium > 0)
                    {
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Hectomegennium - 1) * 100000000 + 1, 1, 1).JulianSecond - 21600);
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Hectomegennium * 100000000 + 1, 1, 1).JulianSecond - 21600 - 1);
                    }
                    else
                    {
                        if (date.Hectomegennium == -1)
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(-100000000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(1, 1, 1).JulianSecond - 21600 - 1);
                        }
                        else
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Hectomegennium * 100000000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Hectomegennium + 1) * 100000000, 1, 1).JulianSecond - 21600 - 1);
                        }
                    }
                    this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                    break;
                case DateTimeMagnitude.Decamegennium:
                    // Unit of 10000000 years. Decamegennium -1 spans year -10000000 through the
                    // last second of year -1.
                    if (date.Decamegennium > 0)
                    {
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Decamegennium - 1) * 10000000 + 1, 1, 1).JulianSecond - 21600);
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Decamegennium * 10000000 + 1, 1, 1).JulianSecond - 21600 - 1);
                    }
                    else
                    {
                        if (date.Decamegennium == -1)
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(-10000000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(1, 1, 1).JulianSecond - 21600 - 1);
                        }
                        else
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Decamegennium * 10000000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Decamegennium + 1) * 10000000, 1, 1).JulianSecond - 21600 - 1);
                        }
                    }
                    this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                    break;
                case DateTimeMagnitude.Megennium:
                    // Unit of 1000000 years. Megennium 1 spans year 1 through the end of year
                    // 1000000, with the upper bound taken one second before year 1000001.
                    if (date.Megennium > 0)
                    {
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Megennium - 1) * 1000000 + 1, 1, 1).JulianSecond - 21600);
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Megennium * 1000000 + 1, 1, 1).JulianSecond - 21600 - 1);
                    }
                    else
                    {
                        if (date.Megennium == -1)
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(-1000000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(1, 1, 1).JulianSecond - 21600 - 1);
                        }
                        else
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Megennium * 1000000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Megennium + 1) * 1000000, 1, 1).JulianSecond - 21600 - 1);
                        }
                    }
                    this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                    break;
                case DateTimeMagnitude.Hectomillennium:
                    // Unit of 100000 years. Hectomillennium 3 spans years 200001 through 300000.
                    if (date.Hectomillennium > 0)
                    {
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Hectomillennium - 1) * 100000 + 1, 1, 1).JulianSecond - 21600);
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Hectomillennium * 100000 + 1, 1, 1).JulianSecond - 21600 - 1);
                    }
                    else
                    {
                        if (date.Hectomillennium == -1)
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(-100000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(1, 1, 1).JulianSecond - 21600 - 1);
                        }
                        else
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Hectomillennium * 100000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Hectomillennium + 1) * 100000, 1, 1).JulianSecond - 21600 - 1);
                        }
                    }
                    this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                    break;
                case DateTimeMagnitude.Decamillennium:
                    // Unit of 10000 years. Decamillennium -2 spans year -20000 through the end of
                    // year -10001.
                    if (date.Decamillennium > 0)
                    {
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Decamillennium - 1) * 10000 + 1, 1, 1).JulianSecond - 21600);
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Decamillennium * 10000 + 1, 1, 1).JulianSecond - 21600 - 1);
                    }
                    else
                    {
                        if (date.Decamillennium == -1)
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(-10000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(1, 1, 1).JulianSecond - 21600 - 1);
                        }
                        else
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Decamillennium * 10000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Decamillennium + 1) * 10000, 1, 1).JulianSecond - 21600 - 1);
                        }
                    }
                    this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                    break;
                case DateTimeMagnitude.Millennium:
                    // Unit of 1000 years. Millennium 3 starts at year 2001, and its upper bound is
                    // one second before year 3001 starts.
                    if (date.Millennium > 0)
                    {
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Millennium - 1) * 1000 + 1, 1, 1).JulianSecond - 21600);
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Millennium * 1000 + 1, 1, 1).JulianSecond - 21600 - 1);
                    }
                    else
                    {
                        if (date.Millennium == -1)
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(-1000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(1, 1, 1).JulianSecond - 21600 - 1);
                        }
                        else
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Millennium * 1000, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Millennium + 1) * 1000, 1, 1).JulianSecond - 21600 - 1);
                        }
                    }
                    this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                    break;
                case DateTimeMagnitude.Century:
                    // Unit of 100 years. Century 20 spans years 1901 through 2000, and Century -1
                    // spans year -100 through the end of year -1.
                    if (date.Century > 0)
                    {
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Century - 1) * 100 + 1, 1, 1).JulianSecond - 21600);
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Century * 100 + 1, 1, 1).JulianSecond - 21600 - 1);
                    }
                    else
                    {
                        if (date.Century == -1)
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(-100, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(1, 1, 1).JulianSecond - 21600 - 1);
                        }
                        else
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Century * 100, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Century + 1) * 100, 1, 1).JulianSecond - 21600 - 1);
                        }
                    }
                    this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                    break;
                case DateTimeMagnitude.Decade:
                    // Unit of 10 years. Decade 1 spans years 1 through 10, and Decade -2 spans
                    // year -20 through the end of year -11.
                    if (date.Decade > 0)
                    {
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Decade - 1) * 10 + 1, 1, 1).JulianSecond - 21600);
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Decade * 10 + 1, 1, 1).JulianSecond - 21600 - 1);
                    }
                    else
                    {
                        if (date.Decade == -1)
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(-10, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(1, 1, 1).JulianSecond - 21600 - 1);
                        }
                        else
                        {
                            this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Decade * 10, 1, 1).JulianSecond - 21600);
                            this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero((date.Decade + 1) * 10, 1, 1).JulianSecond - 21600 - 1);
                        }
                    }
                    this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                    break;
                case DateTimeMagnitude.Year:
                    {
                        // The window is one calendar year, from the first second of date.Year up
                        // to one second before the following year starts.
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Year, 1, 1).JulianSecond - 21600);
                        long incrementedYear = date.Year + 1;
                        // Year -1 is followed by year 1, so the step skips 0. For year -1, the
                        // upper bound is one second before year 1 begins, less the usual 21600.
                        if (incrementedYear == 0)
                        {
                            incrementedYear++;
                        }
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(incrementedYear, 1, 1).JulianSecond - 21600 - 1);
                        this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                        break;
                    }
                case DateTimeMagnitude.Month:
                    {
                        // The window starts on day 1 of the date's own month and year.
                        this.minJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(date.Year, date.Month, 1).JulianSecond - 21600);
                        long incrementedYear = date.Year;
                        int incrementedMonth = date.Month + 1;
                        // December rolls into January of the next year, again skipping year 0.
                        // December of year -1 therefore ends one second before January of year 1
                        // begins.
                        if (incrementedMonth == 13)
                        {
                            incrementedYear++;
                            if (incrementedYear == 0)
                            {
                                incrementedYear++;
                            }
                            incrementedMonth = 1;
                        }
                        this.maxJulianSecond = (JulianSecond)((long)new DateTimeGregorianCalendarWithoutYearZero(incrementedYear, incrementedMonth, 1).JulianSecond - 21600 - 1);
                        this.meanJulianSecond = JulianSecond.Mean(this.minJulianSecond, this.maxJulianSecond);
                        break;
                    }
                // From here on, the window is centred on the date's own second rather than on
                // calendar boundaries. For Day it reaches 21600 seconds before the date's second
                // and 21599 after, 43200 seconds in all.
                case DateTimeMagnitude.Day:
                    this.meanJulianSecond = date.JulianSecond;
                    this.minJulianSecond = (JulianSecond)((long)this.meanJulianSecond - 21600);
                    this.maxJulianSecond = (JulianSecond)((long)this.meanJulianSecond + (21600 - 1));
                    break;
                // One-hour window of 3600 seconds: 1800 before the date's second and 1799 after.
                case DateTimeMagnitude.Hour:
                    this.meanJulianSecond = date.JulianSecond;
                    this.minJulianSecond = (JulianSecond)((long)this.meanJulianSecond - 1800);
                    this.maxJulianSecond = (JulianSecond)((long)this.meanJulianSecond + 1799);
                    break;
                // One-minute window of 60 seconds: 30 before the date's second and 29 after.
                case DateTimeMagnitude.Minute:
                    this.meanJulianSecond = date.JulianSecond;
                    this.minJulianSecond = (JulianSecond)((long)this.meanJulianSecond - 30);
                    this.maxJulianSecond = (JulianSecond)((long)this.meanJulianSecond + 29);
                    break;
                // The window is the date's own second: min, max and mean are all equal.
                case DateTimeMagnitude.Second:
                    this.meanJulianSecond = date.JulianSecond;
                    this.minJulianSecond = this.meanJulianSecond;
                    this.maxJulianSecond = this.meanJulianSecond;
                    break;
            }
        }

        /// <summary>
        /// These return the values fixed in the constructor; nothing recomputes them later.
        /// </summary>
        public override JulianSecond MinJulianSecond { get { return this.minJulianSecond; } }

        public override JulianSecond MaxJulianSecond { get { return this.maxJulianSecond; } }

        public override JulianSecond MeanJulianSecond { get { return this.meanJulianSecond; } }
    }
}
