/*
 * Groups English day-of-week options: visibility, article use and naming style.
 */
namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    public interface IDayOfWeekOptionsEng
    {
        bool ShowDayOfWeek { get; }
        bool ShowArticleWithDayOfWeek { get; }
        DayOfWeekNamingStyleEng DayOfWeekNamingStyle { get; }

    }
}
