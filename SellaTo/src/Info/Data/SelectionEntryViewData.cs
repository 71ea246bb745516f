/*
 * Represents one event as it appears in a selection: the selection and event ids, which must not
 * be null, plus the event's language, label and date. The public properties serve IEventTableView
 * directly, and the explicit members map Language and Period for IPeriodLanguageTuple. Equality
 * compares all five values, but the hash uses only the two ids. Sorting orders by date, then
 * label, then the language's text.
 */
namespace SellaTo.Info.Data
{
	using System;
	using SellaTo.Info.TypedKeys;
	using SellaTo.Info.Views;
	using SellaTo.Utils;

	public sealed class SelectionEntryViewData : DataObject, IComparable, IComparable<SelectionEntryViewData>, IPeriodLanguageTuple, IEventTableView
	{
		/// <summary>
		/// Label and date are not checked, so either may be null. Both are compared null-aware in
		/// Equals.
		/// </summary>
		public SelectionEntryViewData(SelectionId selectionId, EventId eventId, Language eventLanguage, string eventLabel, VagueLocalJulianSecondInterval eventDate)
		{
			if (selectionId == null) { throw new ArgumentNullException(nameof(selectionId)); }
			if (eventId == null) { throw new ArgumentNullException(nameof(eventId)); }
			this.SelectionId = selectionId;
			this.EventLanguage = eventLanguage;
			this.EventId = eventId;
			this.EventLabel = eventLabel;
			this.EventDate = eventDate;
		}

		public SelectionId SelectionId { get; }
		public EventId EventId { get; }
		public Language EventLanguage { get; }
		Language IPeriodLanguageTuple.Language => this.EventLanguage;
		public string EventLabel { get; }
		public VagueLocalJulianSecondInterval EventDate { get; }
		VagueLocalJulianSecondInterval IPeriodLanguageTuple.Period => this.EventDate;

		public override bool Equals(object obj)
		{
			if (this.GetType() != obj?.GetType())
			{
				return false;
			}
			if (obj == null) { return false; }
			return this.SelectionId.Equals(((SelectionEntryViewData)obj).SelectionId) 
				&& this.EventId.Equals(((SelectionEntryViewData)obj).EventId)
				&& this.EventLanguage.Equals(((SelectionEntryViewData)obj).EventLanguage)
				&& string.Equals(this.EventLabel, ((SelectionEntryViewData)obj).EventLabel)
				&& ((this.EventDate == null) ? ((SelectionEntryViewData) obj).EventDate == null : this.EventDate.Equals(((SelectionEntryViewData)obj).EventDate));
		}

		/// <summary>
		/// Only the ids feed the hash; equal objects share their ids, so the hash stays consistent
		/// even when the label or date is null.
		/// </summary>
		public override int GetHashCode() { return this.SelectionId.GetHashCode() ^ this.EventId.GetHashCode(); }

		/// <inheritdoc />
		public int CompareTo(object obj)
		{
			// A null argument fails this type check too, so CompareTo(object) throws on null,
			// while the typed overload passes null on to Compare.
			if (this.GetType() != obj?.GetType())
			{
				throw new ArgumentException($"{nameof(obj)} is not of type {this.GetType()}", nameof(obj));
			}
			return Compare(this, obj as SelectionEntryViewData);
		}

		/// <inheritdoc />
		public int CompareTo(SelectionEntryViewData other)
		{ return Compare(this, other); }

		/// <summary>
		/// Static and null-tolerant: the null-conditional reads hand null to each comparer instead
		/// of throwing. Example: with equal dates, the labels "Alpha" and "Beta" give a negative
		/// result at the label step, before the languages are looked at.
		/// </summary>
		public static int Compare(SelectionEntryViewData data1, SelectionEntryViewData data2)
		{
			int output = VagueLocalJulianSecondInterval.Compare(data1?.EventDate, data2?.EventDate);
			if (output != 0) { return output; }

			// string.Compare here is culture-sensitive and ranks null before any string.
			output = string.Compare(data1?.EventLabel, data2?.EventLabel);
			if (output != 0) { return output; }

			// Languages are ordered by the text their ToString gives, not by any underlying value.
			return string.Compare(data1?.EventLanguage.ToString(), data2?.EventLanguage.ToString());
		}

		public override string ToString() { return $"SelectionId: {SelectionId}, EventId: {EventId}"; }
	}
}
