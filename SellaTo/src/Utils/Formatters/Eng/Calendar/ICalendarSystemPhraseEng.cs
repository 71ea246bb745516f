/*
 * English counterpart of the German calendar system phrase, configured through
 * CalendarNamingStyleEng and rendered to a string.
 */
using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    public interface ICalendarSystemPhraseEng
    {
        CalendarSystem Calendar { get; }

        CalendarNamingStyleEng NamingStyle { get; }

        ICalendarSystemPhraseEng WithNamingStyle(CalendarNamingStyleEng style);

        string Render();
    }
}
