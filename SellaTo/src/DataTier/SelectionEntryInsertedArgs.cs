/*
 * Wraps a SelectionEntryRecord as event data and rejects a null record. ID comes from Record.Key,
 * and SelectionId and EventId come from Record.Data, each time they are read.
 */
using System;

using SellaTo.Info.Compositions;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {
	public class SelectionEntryInsertedArgs : EventArgs {
		public SelectionEntryInsertedArgs(SelectionEntryRecord rec) : base() {
			if (rec == null) { throw new ArgumentNullException(nameof(rec)); }
			Record = rec;
		}

		public SelectionEntryRecord Record { get; }
		public SelectionEntryId ID { get { return Record.Key; } }
		public SelectionId SelectionId { get { return Record.Data.SelectionId; } }
		public EventId EventId { get { return Record.Data.EventId; } }
	}
}
