/*
 * Groups German day-of-week options: visibility, article use and naming style.
 */
namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    public interface IDayOfWeekOptionsDeu
    {
        bool ShowDayOfWeek { get; }
        bool ShowArticleWithDayOfWeek { get; }
        DayOfWeekNamingStyleDeu DayOfWeekNamingStyle { get; }

    }
}
