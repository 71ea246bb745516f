/*
 * Links one selection to one event by their ids, and both are required: a null id throws
 * ArgumentNullException. Equality needs both ids to match, and the hash XORs the two id hashes, so
 * the same pair always hashes alike. ToString prints both ids.
 */
namespace SellaTo.Info.Data
{
	using System;
	using SellaTo.Info.TypedKeys;

	public sealed class SelectionEntryData : DataObject
	{
		public SelectionEntryData(SelectionId selectionId, EventId eventId)
		{
			if (selectionId == null) { throw new ArgumentNullException(nameof(selectionId)); }
			if (eventId == null) { throw new ArgumentNullException(nameof(eventId)); }
			this.SelectionId = selectionId;
			this.EventId = eventId;
		}

		public SelectionId SelectionId { get; }
		public EventId EventId { get; }

		public override bool Equals(object obj)
		{
			if (this.GetType() != obj?.GetType())
			{
				return false;
			}
			if (obj == null)
			{
				return false;
			}
			return this.SelectionId.Equals(((SelectionEntryData)obj).SelectionId) && this.EventId.Equals(((SelectionEntryData)obj).EventId);
		}

		/// <summary>
		/// XOR is symmetric, so two pairs whose id hashes are swapped collide; equality still tells
		/// them apart.
		/// </summary>
		public override int GetHashCode() { return this.SelectionId.GetHashCode() ^ this.EventId.GetHashCode(); }

		public override string ToString() { return $"SelectionId: {SelectionId}, EventId: {EventId}"; }
	}
}
