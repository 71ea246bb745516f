/*
 * Declares German naming styles for calendars and a phrase over a CalendarPartition; the With
 * method returns the phrase type, so options chain before Render.
 */
using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    public enum CalendarNamingStyleDeu
    {
        FirstLetter,

        FirstLetterPeriod,

        FirstSyllablePeriod
    }

    public interface ICalendarPartitionPhraseDeu
    {
        CalendarPartition Calendar { get; }

        CalendarNamingStyleDeu NamingStyle { get; }

        ICalendarPartitionPhraseDeu WithNamingStyle(CalendarNamingStyleDeu style);

        string Render();
    }
}
