/*
 * Wraps a SelectionRecord as event data and rejects a null record. ID, SelectionLabel,
 * CreationTime and LastModifiedTime are read through Record on every access rather than held as
 * separate values.
 */
using System;

using SellaTo.Info.Compositions;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {
	public class SelectionUpdatedArgs : EventArgs {
		public SelectionUpdatedArgs(SelectionRecord rec) : base() {
			if (rec == null) { throw new ArgumentNullException(nameof(rec)); }
			Record = rec;
		}

		public SelectionRecord Record { get; }
		public SelectionId ID { get { return Record.Key; } }
		public string SelectionLabel { get { return Record.Data.SelectionLabel; } }
		public DateTime CreationTime { get { return Record.Data.CreationTime; } }
		public DateTime LastModifiedTime { get { return Record.Data.LastModifiedTime; } }
	}
}
