/*
 * Wraps a SelectionEntryRecord as event data and rejects a null record in the constructor. ID,
 * SelectionId and EventId are read from Record on each access, not stored separately.
 */
using System;

using SellaTo.Info.Compositions;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {
	public class SelectionEntryDeletedArgs : EventArgs {
		public SelectionEntryDeletedArgs(SelectionEntryRecord rec) :base() {
			if (rec == null) { throw new ArgumentNullException(nameof(rec)); }
			Record = rec;
		}

		public SelectionEntryRecord Record { get; }
		public SelectionEntryId ID { get { return Record.Key; } }
		public SelectionId SelectionId { get { return Record.Data.SelectionId; } }
		public EventId EventId { get { return Record.Data.EventId; } }
	}
}
