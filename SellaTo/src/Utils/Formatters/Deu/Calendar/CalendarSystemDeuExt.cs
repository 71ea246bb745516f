using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> Extension methods to the <see cref="CalendarSystem"/> type for
    /// obtaining a German Formatter <see cref="ICalendarSystemPhraseDeu"/>. </para>
    /// </summary>
    public static class CalendarSystemDeuExt
    {

        #region Extension Methods

        /// <summary>
        /// <para> A method to obtain a representation of a German 
        /// formatter for German language phrases from a CalendarSystem object. </para>
        /// </summary>
        public static ICalendarSystemPhraseDeu ToPhraseDeu(this CalendarSystem calendar) =>
            new CalenderSystemPhraseDeu(calendar);

        #endregion Extension Methods
    }
}
