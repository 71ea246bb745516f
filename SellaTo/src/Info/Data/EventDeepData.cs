/*
 * Holds a flattened copy of one event: the language, label, description, note and date taken from
 * an EventData, plus its GUIDs and tag labels. The constructor copies both sequences into private
 * lists, so later changes to the passed collections do not reach this object. Equality compares
 * every field and both sequences in order, while the hash uses only label and date, which equal
 * objects always share.
 */
namespace SellaTo.Info.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SellaTo.Info.TypedKeys;
    using SellaTo.Utils;

    public class EventDeepData : DataObject, IPeriodLanguageTuple
	{
		public EventDeepData(EventData evt, IEnumerable<Guid> guids, IEnumerable<string> eventTags)
		{
			if (evt       == null) { throw new ArgumentNullException(nameof(evt)); }
			if (guids     == null) { throw new ArgumentNullException(nameof(guids)); }
			if (eventTags == null) { throw new ArgumentNullException(nameof(eventTags)); }

			this.Language       = evt.Language;
			this.EventLabel     = evt.EventLabel;
			this.Description    = evt.Description;
			this.Note           = evt.Note;
			this.Date           = evt.Date;
			// Copying enumerates the sequence once, here, so a lazy query passed in is not run
			// again when Guids is read.
			this.eventGuidList  = new List<Guid>(guids);
			this.eventTagList   = new List<string>(eventTags);
		}

		public EventId Id { get; }
		public Language Language { get; }
		public string EventLabel { get; }
		public string Description { get; }
		public string Note { get; }
		public VagueLocalJulianSecondInterval Date { get; }
		VagueLocalJulianSecondInterval IPeriodLanguageTuple.Period => this.Date;

		private readonly List<Guid> eventGuidList;
		public IEnumerable<Guid> Guids => this.eventGuidList;

		private readonly List<string> eventTagList;
		public IEnumerable<string> Tags => this.eventTagList;

		public override bool Equals(object obj)
		{
			// Comparing exact runtime types rejects null and keeps a derived class from equalling
			// its base, since this class is not sealed.
			if (this.GetType() != obj?.GetType())
			{
				return false;
			}
			if (obj == null) { return false; }
			// Guids and tags must match in the same order.
			return this.Language.Equals(((EventDeepData)obj).Language)
			    && this.EventLabel.Equals(((EventDeepData)obj).EventLabel)
			    && string.Equals(this.Description, ((EventDeepData)obj).Description)
			    && string.Equals(this.Note, ((EventDeepData)obj).Note)
			    && ((this.Date == null) ? ((EventDeepData)obj).Date == null : this.Date.Equals(((EventDeepData)obj).Date))
			    && this.Guids.SequenceEqual(((EventDeepData)obj).Guids)
			    && this.Tags.SequenceEqual(((EventDeepData)obj).Tags);
		}

		/// <summary>
		/// Example: two objects that differ only in their tags hash alike yet compare unequal; a
		/// null date contributes 0, leaving the label's hash unchanged.
		/// </summary>
		public override int GetHashCode() { return this.EventLabel.GetHashCode() ^ (this.Date?.GetHashCode() ?? 0); }
	}
}
