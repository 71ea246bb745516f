/*
 * Carries one EventId as event data. The constructor throws ArgumentNullException for null, so ID
 * is never null.
 */
using System;

using SellaTo.Info.Compositions;
using SellaTo.Info.TypedKeys;

namespace SellaTo.DataTier {
	public class EventDeletedEventArgs : EventArgs {
		public EventDeletedEventArgs(EventId id) :base() {
			if (null == id) { throw new ArgumentNullException(nameof(id)); }
			ID = id;
		}

		public EventId ID { get; }
	}
}
