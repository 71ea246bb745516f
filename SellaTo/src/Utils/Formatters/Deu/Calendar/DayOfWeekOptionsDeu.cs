namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> A type for collecting up settings that intercept the default
    /// formatting outputs for a DayOfWeek result. </para>
    /// </summary>
    public sealed class DayOfWeekOptionsDeu : IDayOfWeekOptionsDeu
    {

        #region Constructors

        /// <summary>
        /// <para> Constructs a DayOfWeek options settings object. </para>
        /// </summary>
        public DayOfWeekOptionsDeu(
            bool showDayOfWeek,
            bool showArticleWithDayOfWeek,
            DayOfWeekNamingStyleDeu dayOfWeekNamingStyle)
        {
            // The options are read-only after construction, so one instance can be shared between
            // calls.
            ShowDayOfWeek = showDayOfWeek;
            ShowArticleWithDayOfWeek = showArticleWithDayOfWeek;
            DayOfWeekNamingStyle = dayOfWeekNamingStyle;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// <para> Specifies whether the Day of the week will be indicated in
        /// formatted date output. </para>
        /// </summary>
        public bool ShowDayOfWeek { get; }

        /// <summary>
        /// <para> Specifies whether the article 'der' will be placed after the 
        /// name for the Day of the week in formatted date output. </para>
        /// </summary>
        public bool ShowArticleWithDayOfWeek { get; }

        /// <summary>
        /// <para> Specifies the name basis for the expression of the day of week in the formatted 
        /// date output. Values vary between verbatim and abbreviated, and with various
        /// degrees of capitalisation and punctuation. </para>
        /// </summary>
        public DayOfWeekNamingStyleDeu DayOfWeekNamingStyle { get; }

        #endregion Properties
    }
}
