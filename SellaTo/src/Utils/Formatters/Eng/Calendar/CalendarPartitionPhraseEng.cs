using System;

using SellaTo.Utils.Datetime.Calendar;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples: G, Jul., Jul./Greg.

    /// <summary>
    /// The English phrase of a calendar partition: its one system, or both bounds joined by a
    /// slash, lower bound first.
    /// </summary>
    public sealed class CalendarPartitionPhraseEng : ICalendarPartitionPhraseEng
    {
        public CalendarPartitionPhraseEng(CalendarPartition calendar)
        {
            if (calendar == null) {
                throw new ArgumentNullException("calendar");
            }
            Calendar = calendar;
        }

        public CalendarPartition Calendar { get; }

        public CalendarNamingStyleEng NamingStyle { get; private set; }

        /// <summary>
        /// Sets the style on this same instance and returns it, so calls can chain.
        /// </summary>
        public ICalendarPartitionPhraseEng WithNamingStyle(CalendarNamingStyleEng style)
        {
            NamingStyle = style;
            return this;
        }

        public string Render()
        {
            var lowerStr = RenderCalendarSystem(Calendar.LowerBoundCalendarSystem);
            if (ReferenceEquals(Calendar.LowerBoundCalendarSystem, Calendar.UpperBoundCalendarSystem)) {
                return lowerStr;
            }
            return lowerStr + "/" + RenderCalendarSystem(Calendar.UpperBoundCalendarSystem);
        }

        /// <summary>
        /// G, G., Greg. and J, J., Jul.; other systems print their CalendarSystemName.
        /// </summary>
        private string RenderCalendarSystem(CalendarSystem calendarSystem)
        {
            string syllable;
            if (ReferenceEquals(calendarSystem, CalendarSystem.Gregorian)) {
                syllable = "Greg";
            }
            else if (ReferenceEquals(calendarSystem, CalendarSystem.Julian)) {
                syllable = "Jul";
            }
            else {
                return calendarSystem.CalendarSystemName;
            }

            switch (NamingStyle) {
            case CalendarNamingStyleEng.FirstLetter: return syllable.Substring(0, 1);
            case CalendarNamingStyleEng.FirstLetterPeriod: return syllable.Substring(0, 1) + ".";
            case CalendarNamingStyleEng.FirstSyllablePeriod: return syllable + ".";
            default:
                throw new NotImplementedException("Missing code for a CalendarNamingStyleEng value in CalendarPartitionPhraseEng.Render().");
            }
        }
    }
}
