/*
 * Immutable row view of an event with its key, language, label and date, built from values or
 * copied from any IEventTableView; equality covers all four parts, while the hash uses the key
 * alone.
 */
using SellaTo.Info.TypedKeys;
using SellaTo.Utils;
using System;
using System.Linq;

namespace SellaTo.Info.Views
{
    /// <summary>
    /// Provides an interface to generically access the event data queryable
    /// from <see cref="DataTier.SolteniaKbAccess"/>.
    /// </summary>
    public sealed class EventTableView : IEventTableView
    {
        public EventTableView(
            EventId eventId, Language eventLanguage, string eventLabel, VagueLocalJulianSecondInterval eventDate)
        {
            // Only the key is required; language, label and date are stored as given, so label and
            // date may be null.
            if (eventId == null)
            {
                throw new ArgumentNullException(nameof(eventId));
            }

            this.EventLanguage = eventLanguage;
            this.EventId = eventId;
            this.EventLabel = eventLabel;
            this.EventDate = eventDate;
        }

        /// <summary>
        /// Copies the four members of the source, turning any IEventTableView into this
        /// value-compared class.
        /// </summary>
        public EventTableView(IEventTableView source)
            : this(source.EventId, source.EventLanguage, source.EventLabel, source.EventDate)
        {
        }

        public EventId EventId { get; }
        public Language EventLanguage { get; }
        public string EventLabel { get; }
        public VagueLocalJulianSecondInterval EventDate { get; }

        public override bool Equals(object obj)
        {
            if (this.GetType() != obj?.GetType())
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }

            // EventLabel and EventDate are null-safe on both sides.
            if (this.EventId.Equals(((EventTableView) obj).EventId)
                && this.EventLanguage.Equals(((EventTableView) obj).EventLanguage)
                && string.Equals(this.EventLabel, ((EventTableView) obj).EventLabel)
                && (this.EventDate != null
                    ? this.EventDate.Equals(((EventTableView) obj).EventDate)
                    : ((EventTableView) obj).EventDate == null)
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Equal views share an EventId, so hashing only the key stays consistent with Equals;
        /// views that differ only in label or date land in the same bucket.
        /// </summary>
        public override int GetHashCode() => EventId.GetHashCode();
    }
}
