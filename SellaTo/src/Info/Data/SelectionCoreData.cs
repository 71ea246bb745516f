/*
 * Holds just a selection's label, trimmed on construction, so " Work " becomes "Work" and equals
 * an instance built from "Work". A null, empty or whitespace-only label throws ArgumentException.
 * Equality and the hash both use the trimmed label alone.
 */
namespace SellaTo.Info.Data
{
    using System;

	public sealed class SelectionCoreData : DataObject
	{
		public SelectionCoreData(string selectionLabel)
		{
			if (string.IsNullOrWhiteSpace(selectionLabel)) { throw new ArgumentException("The label must not be empty."); }
			this.SelectionLabel = selectionLabel.Trim();
		}

		public string SelectionLabel { get; }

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
			return SelectionLabel.Equals(((SelectionCoreData)obj).SelectionLabel);
		}

		public override int GetHashCode() { return this.SelectionLabel.GetHashCode(); }

		public override string ToString() { return this.SelectionLabel; }
	}
}
