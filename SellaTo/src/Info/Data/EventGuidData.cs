/*
 * Pairs an event key with a Guid as an immutable value whose equality and hash cover both parts.
 */
using SellaTo.Info.TypedKeys;
using System;

namespace SellaTo.Info.Data
{
    public sealed class EventGuidData : DataObject
    {
        public EventGuidData(
            EventId eventId,
            Guid guid)
        {
            // Only the key is checked; Guid is a struct, so it cannot be null.
            if (eventId == null)
            {
                throw new ArgumentNullException(nameof(eventId));
            }

            this.Guid = guid;
            this.EventId = eventId;
        }

        public EventId EventId { get; }
        public Guid Guid { get; }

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

            if (this.EventId.Equals(((EventGuidData) obj).EventId)
                && this.Guid.Equals(((EventGuidData) obj).Guid)
                )
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode() => this.EventId.GetHashCode() ^ this.Guid.GetHashCode();
        /// <summary>
        /// Renders as the key's number, a colon and the Guid in its default hyphenated form, so key
        /// 7 gives "7: " followed by the Guid.
        /// </summary>
        public override string ToString() => $"{this.EventId}: {this.Guid}";
    }
}
