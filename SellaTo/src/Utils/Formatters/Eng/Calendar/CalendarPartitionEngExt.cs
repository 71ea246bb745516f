using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    /// <summary>
    /// Extension methods that give the English phrase of a calendar partition.
    /// </summary>
    public static class CalendarPartitionEngExt
    {
        public static ICalendarPartitionPhraseEng ToPhraseEng(this CalendarPartition calendar) =>
            new CalendarPartitionPhraseEng(calendar);
    }
}
