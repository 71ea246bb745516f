/*
 * Carries the key of a deleted event tag to event handlers, and the constructor rejects a null
 * key.
 */
using System;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {

    public class EventTagDeletedEventArgs : EventArgs {

        public EventTagDeletedEventArgs(EventTagId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }
            ID = id;
        }

        public EventTagId ID { get; }

    }

}
