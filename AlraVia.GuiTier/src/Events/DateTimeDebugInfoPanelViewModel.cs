/*
 * Turns a VagueLocalJulianSecondInterval into display strings for a debug panel. Assigning Date is
 * the only path that updates the seven text properties: it derives each string from the interval's
 * begin, end and magnitude, then writes it through SetProperty from BaseViewModel. The text
 * properties can also be set directly, and doing so leaves Date unchanged.
 */
using SellaTo.Utils;

namespace AlraVia.GuiTier.Events
{
    public sealed class DateTimeDebugInfoPanelViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the last interval assigned to Date. It is kept only so the getter can return it;
        /// the panel reads the derived text properties.
        /// </summary>
        private VagueLocalJulianSecondInterval date = null;

        public VagueLocalJulianSecondInterval Date
        {
            get => date;
            set
            {
                date = value;

                // A null interval blanks all seven texts to empty strings, not null. Null is only
                // their value before Date is first assigned.
                if (value == null)
                {
                    BeginJulianSecondText = string.Empty;
                    BeginLeftBoundDefaultCalendarText = string.Empty;
                    BeginRightBoundDefaultCalendarText = string.Empty;

                    EndJulianSecondText = string.Empty;
                    EndLeftBoundDefaultCalendarText = string.Empty;
                    EndRightBoundDefaultCalendarText = string.Empty;

                    DateMagnitudeText = string.Empty;
                }
                else
                {
                    // A calendar char of 'C' is split in two: the left bound shows 'J' and the
                    // right bound shows 'G'. Any other char is shown unchanged on both sides. For
                    // example, a begin calendar of 'C' gives "J" and "G", while 'G' gives "G" and
                    // "G". The same rule applies to the end on the next lines.
                    char beginLeftBoundCalendarChar = value.Begin.Calendar.CharValue == 'C' ? 'J' : value.Begin.Calendar.CharValue;
                    char beginRightBoundCalendarChar = value.Begin.Calendar.CharValue == 'C' ? 'G' : value.Begin.Calendar.CharValue;

                    char endLeftBoundCalendarChar = value.End.Calendar.CharValue == 'C' ? 'J' : value.End.Calendar.CharValue;
                    char endRightBoundCalendarChar = value.End.Calendar.CharValue == 'C' ? 'G' : value.End.Calendar.CharValue;

                    // Julian seconds and magnitude use plain ToString with no format string.
                    BeginJulianSecondText = value.Begin.JulianSecond.ToString();
                    BeginLeftBoundDefaultCalendarText = beginLeftBoundCalendarChar.ToString();
                    BeginRightBoundDefaultCalendarText = beginRightBoundCalendarChar.ToString();

                    EndJulianSecondText = value.End.JulianSecond.ToString();
                    EndLeftBoundDefaultCalendarText = endLeftBoundCalendarChar.ToString();
                    EndRightBoundDefaultCalendarText = endRightBoundCalendarChar.ToString();

                    DateMagnitudeText = value.Magnitude.ToString();
                }
            }
        }

        /// <summary>
        /// Each backing field starts null, so the bound view sees null until Date is first set.
        /// </summary>
        private string beginJulianSecondText = null;
        public string BeginJulianSecondText
        {
            get => beginJulianSecondText;
            set => SetProperty(ref beginJulianSecondText, value);
        }

        private string beginLeftBoundDefaultCalendarText = null;
        public string BeginLeftBoundDefaultCalendarText
        {
            get => beginLeftBoundDefaultCalendarText;
            set => SetProperty(ref beginLeftBoundDefaultCalendarText, value);
        }

        private string beginRightBoundDefaultCalendarText = null;
        public string BeginRightBoundDefaultCalendarText
        {
            get => beginRightBoundDefaultCalendarText;
            set => SetProperty(ref beginRightBoundDefaultCalendarText, value);
        }

        private string endJulianSecondText = null;
        public string EndJulianSecondText
        {
            get => endJulianSecondText;
            set => SetProperty(ref endJulianSecondText, value);
        }

        private string endLeftBoundDefaultCalendarText = null;
        public string EndLeftBoundDefaultCalendarText
        {
            get => endLeftBoundDefaultCalendarText;
            set => SetProperty(ref endLeftBoundDefaultCalendarText, value);
        }

        private string endRightBoundDefaultCalendarText = null;
        public string EndRightBoundDefaultCalendarText
        {
            get => endRightBoundDefaultCalendarText;
            set => SetProperty(ref endRightBoundDefaultCalendarText, value);
        }

        private string dateMagnitudeText = null;
        public string DateMagnitudeText
        {
            get => dateMagnitudeText;
            set => SetProperty(ref dateMagnitudeText, value);
        }
    }
}
