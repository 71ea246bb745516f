/*
 * Names one tag on one event: an EventId plus a label that must not be null, empty or whitespace,
 * so "  " throws ArgumentException. The label is kept as given, untrimmed. Two instances are equal
 * when both id and label match, and the label comparison is ordinal, so "Tag" and "tag" differ.
 */
namespace SellaTo.Info.Data
{
	using System;
	using SellaTo.Info.TypedKeys;

    public sealed class EventTagData : DataObject
	{
		public EventTagData(EventId eventId, string tagLabel)
		{
			if (eventId == null) { throw new ArgumentNullException(nameof(eventId)); }
			if (string.IsNullOrWhiteSpace(tagLabel)) { throw new ArgumentException("The tag must not be empty."); }

			TagLabel = tagLabel;
			EventId = eventId;
		}

		public EventId EventId { get; }
		public string TagLabel { get; }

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
			return this.EventId.Equals(((EventTagData)obj).EventId) && this.TagLabel.Equals(((EventTagData)obj).TagLabel);
		}

		public override int GetHashCode() { return this.EventId.GetHashCode() ^ this.TagLabel.GetHashCode(); }

		public override string ToString() { return $"{EventId}: {TagLabel}"; }
	}
}
