using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> Extension methods to the <see cref="CalendarPartition"/> type for
    /// obtaining a GermanFormatter <see cref="ICalendarPartitionPhraseDeu"/>. </para>
    /// </summary>
    public static class CalendarPartitionDeuExt
    {

        #region Extension Methods

        /// <summary>
        /// <para> A method to obtain a representation of a German 
        /// formatter for German language phrases from a CalendarPartition object. </para>
        /// </summary>
        public static ICalendarPartitionPhraseDeu ToPhraseDeu(this CalendarPartition calendar) =>
            new CalendarPartitionPhraseDeu(calendar);
        #endregion Extension Methods
    }
}
