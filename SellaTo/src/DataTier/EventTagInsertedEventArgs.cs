/*
 * Carries an inserted event tag record to event handlers, with a non-null check on the record in
 * the constructor.
 */
using System;
using SellaTo.Info.Compositions;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {

    public class EventTagInsertedEventArgs : EventArgs {

        public EventTagInsertedEventArgs(EventTagRecord rec) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }
            Record = rec;
        }

        public EventTagRecord Record { get; }
        /// <summary>
        /// The tag key comes from the record, while the owning event and the tag label are read
        /// from its Data part.
        /// </summary>
        public EventTagId ID => Record.Key;
        public EventId EventId => Record.Data.EventId;
        public string TagLabel => Record.Data.TagLabel;

    }

}
