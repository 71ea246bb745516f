using SellaTo.Utils;
using System;

namespace SellaTo.Info.Data
{
    /// <summary>
    /// Event content in one language; only the label is required.
    /// </summary>
    public sealed class EventData : DataObject, IPeriodLanguageTuple
    {
        /// <param name="language">Language of the event.</param>
        /// <param name="eventLabel">
        /// Preferred name of the event in the specified language. It is
        /// required to be non-empty.
        /// </param>
        /// <param name="description">
        /// Short description of the event in the specified language.
        /// </param>
        /// <param name="note">
        /// Main, detailed description of the event in the specified language.
        /// </param>
        /// <param name="date">Point in time when the event is intended to be captured.</param>
        public EventData
        (
            Language language,
            string eventLabel,
            string description,
            string note,
            VagueLocalJulianSecondInterval date
        )
        {
            // Rejects null, empty and whitespace-only labels; the other text fields may be null.
            if (string.IsNullOrWhiteSpace(eventLabel))
            {
                throw new ArgumentException("The label must not be empty.");
            }
            
            this.Language = language;
            this.EventLabel = eventLabel;
            this.Description = description;
            this.Note = note;

            this.Date = date;
        }

        public Language Language { get; }
        public string EventLabel { get; }
        public string Description { get; }
        public string Note { get; }
        public VagueLocalJulianSecondInterval Date { get; }
        VagueLocalJulianSecondInterval IPeriodLanguageTuple.Period => Date;

        public override bool Equals(object obj)
        {
            if (this.GetType() != obj?.GetType())
            {
                return false;
            }

            if (obj is null)
            {
                return false;
            }

            // Description, Note and Date may be null, so they are compared null-safely.
            if (this.Language.Equals(((EventData) obj).Language)
                && this.EventLabel.Equals(((EventData) obj).EventLabel)
                && string.Equals(this.Description, ((EventData) obj).Description)
                && string.Equals(this.Note, ((EventData) obj).Note)
                && (this.Date != null
                    ? this.Date.Equals(((EventData) obj).Date)
                    : ((EventData) obj).Date == null)
                )
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Hashes only the label and date; these are part of what Equals compares, so equal
            // objects still hash alike.
            return this.EventLabel.GetHashCode()
                   ^ (this.Date?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Gets the string representation of the event.
        /// </summary>
        /// <returns>
        /// A string associated with the event.
        /// </returns>
        public override string ToString() => this.EventLabel;
    }
}
