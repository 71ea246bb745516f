/*
 * Holds a selection's trimmed label with its creation and last-modified times. A blank label
 * throws ArgumentException, and the times are kept as passed. Instances are equal only when the
 * label and both times match, but the hash uses the label alone, so two versions of one selection
 * that differ in modification time share a hash without being equal.
 */
namespace SellaTo.Info.Data
{
    using System;

	public sealed class SelectionData : DataObject
	{
		public SelectionData(string selectionLabel, DateTime creationTime, DateTime lastModifiedTime)
		{
			if (string.IsNullOrWhiteSpace(selectionLabel)) { throw new ArgumentException("The label must not be empty."); }
			this.SelectionLabel = selectionLabel.Trim();
			this.CreationTime = creationTime;
			this.LastModifiedTime = lastModifiedTime;
		}

		public string SelectionLabel { get; }

		public DateTime CreationTime { get; }

		public DateTime LastModifiedTime { get; }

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
			if (SelectionLabel.Equals(((SelectionData)obj).SelectionLabel))
			{
				if (CreationTime.Equals(((SelectionData)obj).CreationTime))
				{
					// DateTime.Equals compares ticks and ignores Kind, so a local and a UTC value
					// with the same ticks count as equal.
					return LastModifiedTime.Equals(((SelectionData)obj).LastModifiedTime);
				}
			}
			return false;
		}

		public override int GetHashCode() { return this.SelectionLabel.GetHashCode(); }

		public override string ToString() { return $"\"{SelectionLabel}\", created: {CreationTime:yyyy-MM-dd_hh-mm-ss}, last modified: {LastModifiedTime:yyyy-MM-dd_hh-mm-ss}"; }
	}
}
