/*
 * Mirrors the partition phrase for a CalendarSystem, reusing CalendarNamingStyleDeu; With returns
 * the interface for chaining before Render.
 */
using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    public interface ICalendarSystemPhraseDeu
    {
        CalendarSystem Calendar { get; }

        CalendarNamingStyleDeu NamingStyle { get; }

        ICalendarSystemPhraseDeu WithNamingStyle(CalendarNamingStyleDeu style);

        string Render();
    }
}
