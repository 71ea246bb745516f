namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    /// <summary>
    /// The settings for the day of the week in a formatted date; read-only after construction.
    /// </summary>
    public sealed class DayOfWeekOptionsEng : IDayOfWeekOptionsEng
    {
        public DayOfWeekOptionsEng(
            bool showDayOfWeek,
            bool showArticleWithDayOfWeek,
            DayOfWeekNamingStyleEng dayOfWeekNamingStyle)
        {
            ShowDayOfWeek = showDayOfWeek;
            ShowArticleWithDayOfWeek = showArticleWithDayOfWeek;
            DayOfWeekNamingStyle = dayOfWeekNamingStyle;
        }

        public bool ShowDayOfWeek { get; }

        public bool ShowArticleWithDayOfWeek { get; }

        public DayOfWeekNamingStyleEng DayOfWeekNamingStyle { get; }
    }
}
