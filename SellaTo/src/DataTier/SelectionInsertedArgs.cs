/*
 * Wraps a SelectionRecord as event data and rejects a null record in the constructor. ID,
 * SelectionLabel and the two times are read through Record.Key and Record.Data on every access,
 * not copied.
 */
using System;

using SellaTo.Info.Compositions;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {
	public class SelectionInsertedArgs : EventArgs {
		public SelectionInsertedArgs(SelectionRecord rec) : base() {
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
