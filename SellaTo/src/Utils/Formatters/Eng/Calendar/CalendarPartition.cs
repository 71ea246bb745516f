/*
 * Declares English calendar naming styles and a phrase over a CalendarPartition, matching the
 * German version member for member; With returns the interface for chained configuration.
 */
using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    public enum CalendarNamingStyleEng
    {
        FirstLetter,

        FirstLetterPeriod,

        FirstSyllablePeriod
    }

    public interface ICalendarPartitionPhraseEng
    {
        CalendarPartition Calendar { get; }

        CalendarNamingStyleEng NamingStyle { get; }

        ICalendarPartitionPhraseEng WithNamingStyle(CalendarNamingStyleEng style);

        string Render();
    }
}
