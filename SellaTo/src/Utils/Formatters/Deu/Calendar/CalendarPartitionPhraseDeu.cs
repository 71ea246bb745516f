using System;
using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> Represents a <see cref="CalendarPartition"/> fragment of a <see cref="CalendarDatetime"/> 
    /// value and offers the functionality to format it as a German language phrase.  </para> 
    /// </summary>
    public sealed class CalendarPartitionPhraseDeu : ICalendarPartitionPhraseDeu
    {

        #region Constructors

        /// <summary>
        /// <para> Constructs a German language phrase generating object for the specified 
        /// Calendar portion of a CalendarDatetime value. </para>
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// <para> The Calendar parameter is mandatory and cannot be null. </para>
        /// </exception>
        public CalendarPartitionPhraseDeu(CalendarPartition calendar)
        {
            if(calendar == null)
            {
                throw new ArgumentNullException(nameof(calendar));
            }

            // The partition is kept by reference, and Render reads its bounds at call time.
            Calendar = calendar;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// <para> The Calendar object that this formatter is being used with. </para>
        /// </summary>
        public CalendarPartition Calendar { get; }

        /// <summary>
        /// <para> The setting that determines the style length / case for Calendar names
        /// in the values output by the formatter. Values include 'G', 'G.',
        /// 'Greg.', for Gregorian, and 'J.', 'Jul.' for Julian Calendars. </para>
        /// </summary>
        public CalendarNamingStyleDeu NamingStyle { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// <para> A method to set the calendar naming style setting value of the formatter
        /// to use in formatting operations. </para>
        /// </summary>
        public ICalendarPartitionPhraseDeu WithNamingStyle(CalendarNamingStyleDeu style)
        {
            // This sets the style on this same instance and returns it so calls can chain. Until
            // it is called, NamingStyle holds the enum's default value.
            NamingStyle = style;
            return this;
        }

        /// <summary>
        /// <para> A method to format a German language phrase representing the Calendar portion 
        /// the a CalendarDatetime value such as 'G' or 'J.', 'Greg.' or 'Jul.'. </para>
        /// </summary>
        public string Render()
        {
            // The bounds are compared by reference: when one system object sits on both bounds, it
            // renders once, e.g. "Greg." rather than "Greg./Greg.".
            if(ReferenceEquals(Calendar.LowerBoundCalendarSystem, Calendar.UpperBoundCalendarSystem))
            {
                return RenderLowerBoundCalendarSystem();
            }

            string beforeStr = RenderLowerBoundCalendarSystem();
            string afterStr = RenderUpperBoundCalendarSystem();

            // If one side renders empty, the other side is returned alone with no slash.
            if(string.IsNullOrEmpty(beforeStr))
            {
                return afterStr;
            }

            if (string.IsNullOrEmpty(afterStr))
            {
                return beforeStr;
            }

            // Mixed bounds render lower bound first, e.g. "Jul./Greg.".
            return $"{beforeStr}/{afterStr}";
        }

        #region Implementation

        /// <summary>
        /// <para> A method to generate the string segment for the lower bound 
        /// of a CalendarPartition. </para>
        /// </summary>
        string RenderLowerBoundCalendarSystem() => RenderCalendarSystem(Calendar.LowerBoundCalendarSystem);

        /// <summary>
        /// <para> A method to generate the string segment for the upper bound 
        /// of a CalendarPartition. </para>
        /// </summary>
        string RenderUpperBoundCalendarSystem() => RenderCalendarSystem(Calendar.UpperBoundCalendarSystem);

        string RenderCalendarSystem(CalendarSystem calendarSystem) =>
            calendarSystem.ToPhraseDeu().WithNamingStyle(NamingStyle).Render();

        #endregion Implementation

        #endregion Methods

    }
}
