/*
 * Immutable settings for one chronology column: a selection id, a headline with surrounding
 * whitespace removed, and flags for showing event descriptions and notes in that column's cells.
 */
using SellaTo.Info.TypedKeys;
using System;

namespace SellaTo.LogicTier
{
	public struct ChronologyColumnData : IChronologyColumnDataInfo
    {
		#region Constructors

		public ChronologyColumnData(SelectionId selectionId, string headline,
			bool includeDescription, bool includeNote)
        {
			SelectionId = selectionId;
			// Trim is called directly on the argument, so a null headline throws; Default passes
			// an empty string for this reason.
			Headline = headline.Trim();
			IncludeDescription = includeDescription;
			IncludeNote = includeNote;
        }

		#endregion

		#region IChronologyColumnDataInfo members

		public SelectionId SelectionId { get; }

		public string Headline { get; }

		public bool IncludeDescription { get; }

		public bool IncludeNote { get; }

		#endregion

		/// <summary>
		/// Default value.
		/// </summary>
		public static ChronologyColumnData Default = new ChronologyColumnData(null, String.Empty, false, false);
    }
}
