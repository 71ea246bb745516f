/*
 * Carries the key of a deleted event GUID entry to event handlers, and the constructor rejects a
 * null key.
 */
using System;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {

    public class EventGuidDeletedEventArgs : EventArgs {

        public EventGuidDeletedEventArgs(EventGuidId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }
            ID = id;
        }

        public EventGuidId ID { get; }

    }

}
