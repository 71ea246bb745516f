/*
 * Carries the key of an updated chronology column to event handlers, and the constructor rejects a
 * null key with ArgumentNullException.
 */
using System;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {

    public class ChronologyColumnUpdatedArgs : EventArgs {

        public ChronologyColumnUpdatedArgs(ChronologyColumnId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }
            ID = id;
        }

        public ChronologyColumnId ID { get; }

    }

}
