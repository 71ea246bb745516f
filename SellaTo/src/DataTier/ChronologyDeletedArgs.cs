/*
 * Carries the key of a deleted chronology to event handlers, and the constructor rejects a null
 * key with ArgumentNullException.
 */
using System;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {

    public class ChronologyDeletedArgs : EventArgs {

        public ChronologyDeletedArgs(ChronologyId id) {
            if (id == null) {
                throw new ArgumentNullException(nameof(id));
            }
            ID = id;
        }

        public ChronologyId ID { get; }

    }

}
