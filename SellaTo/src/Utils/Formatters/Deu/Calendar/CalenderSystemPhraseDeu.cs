using System;
using SellaTo.Utils.Datetime.Calendar;
namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> Represents a <see cref="CalendarSystem"/> fragment of a <see cref="CalendarDatetime"/>
    /// value and offers the functionality to format it as a German language phrase. </para>
    /// </summary>
    public sealed class CalenderSystemPhraseDeu : ICalendarSystemPhraseDeu
    {

        #region Constructors

        /// <summary>
        /// <para> Constructs a German language phrase generating object for the specified 
        /// CalendarSystem of a CalendarDatetime value. </para>
        /// </summary>
        internal CalenderSystemPhraseDeu(CalendarSystem calendar)
        {

            if (calendar == null)
            {
                throw new ArgumentNullException(nameof(calendar));
            }

            Calendar = calendar;

        }

        #endregion Constructors


        #region Properties

        /// <summary>
        /// <para> The Calendar object that this formatter is being used with. </para>
        /// </summary>
        public CalendarSystem Calendar { get; }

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
        public ICalendarSystemPhraseDeu WithNamingStyle(CalendarNamingStyleDeu style)
        {
            NamingStyle = style;
            return this;
        }

        /// <summary>
        /// <para> A method to format a German language phrase representing a 
        /// Calendar such as 'J.', 'Greg.'. </para>
        /// </summary>
        public string Render()
        {
            // Gregorian and Julian are matched by reference to the shared static instances. Any
            // other object, even one with the same name, falls through to CalendarSystemName.
            if(ReferenceEquals(Calendar, CalendarSystem.Gregorian))
            {
                switch(NamingStyle)
                {
                    case CalendarNamingStyleDeu.FirstLetter:
                        return "G";

                    case CalendarNamingStyleDeu.FirstLetterPeriod:
                        return "G.";

                    case CalendarNamingStyleDeu.FirstSyllablePeriod:
                        return "Greg.";

                    default:
                        // A naming style with no case here throws instead of returning a blank
                        // label.
                        throw new NotImplementedException("Missing code for a Gregorian Calendar NamingStyle in CalenderSystemPhraseDeu.Render().");
                }
            }

            if (ReferenceEquals(Calendar, CalendarSystem.Julian))
            {
                switch (NamingStyle)
                {
                    case CalendarNamingStyleDeu.FirstLetter:
                        return "J";

                    case CalendarNamingStyleDeu.FirstLetterPeriod:
                        return "J.";

                    case CalendarNamingStyleDeu.FirstSyllablePeriod:
                        return "Jul.";

                    default:
                        throw new NotImplementedException("Missing code for a Julian Calendar NamingStyle in CalenderSystemPhraseDeu.Render().");
                }
            }

            // Any other calendar prints its CalendarSystemName as it stands, ignoring NamingStyle.
            return Calendar.CalendarSystemName;
        }

        #endregion Methods

    }
}
