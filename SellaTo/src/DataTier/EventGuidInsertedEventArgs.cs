/*
 * Carries an inserted event GUID record to event handlers, with a non-null check on the record in
 * the constructor.
 */
using System;
using SellaTo.Info.Compositions;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {

    public class EventGuidInsertedEventArgs : EventArgs {

        public EventGuidInsertedEventArgs(EventGuidRecord rec) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }
            Record = rec;
        }

        public EventGuidRecord Record { get; }
        /// <summary>
        /// The key comes from the record itself, while the owning event and the Guid value come
        /// from its Data part.
        /// </summary>
        public EventGuidId ID => Record.Key;
        public EventId EventId => Record.Data.EventId;
        public Guid Guid => Record.Data.Guid;

    }

}
