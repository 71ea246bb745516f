using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SellaTo.DataTier;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;

namespace SellaTo.LogicTier
{
	/// <summary>
	/// Caches event tags as event_id and tag pairs. Tag text is required on every row.
	/// </summary>
	public class EventTagTableProvider : BaseTableProvider
	{
		public EventTagTableProvider(SolteniaKbAccess solteniaKb) : base(solteniaKb)
		{
			var id = new System.Data.DataColumn();
			id.AllowDBNull = false;
			id.ColumnName = "id";
			id.DataType = typeof(long);
			var eventId = new System.Data.DataColumn();
			eventId.AllowDBNull = false;
			eventId.ColumnName = "event_id";
			eventId.DataType = typeof(long);
			var tag = new System.Data.DataColumn();
			tag.AllowDBNull = false;
			tag.ColumnName = "tag";
			tag.DataType = typeof(string);
			this.Table.Columns.AddRange(new[] {id, eventId, tag});
			this.Table.PrimaryKey = new[] {id};
		}

		public void Fill()
		{
			this.SolteniaKb.SelectEventTags(this);
			this.IsInvalidated = false;
		}

		/// <summary>
		/// Reads the label from the store, not from the cached table.
		/// </summary>
		public string FetchEventTagTagLabelById(EventTagId eventTagId)
		{
			if (eventTagId == null) throw new ArgumentNullException("eventTagId");
			return this.SolteniaKb.FetchEventTagTagLabel(eventTagId);
		}

		public IEnumerable<EventTagId> FetchEventTagIdsByEventId(EventId eventId)
		{
			if (eventId == null) throw new ArgumentNullException("eventId");
			return this.SolteniaKb.FetchEventTagIdsByEventId(eventId);
		}

		/// <summary>
		/// Check if a table row is found with event_id column equals to given Id
		/// </summary>
		/// <param name="eventId">Event Id</param>
		/// <returns></returns>
		public bool AnyCachedEventTagByEventId(EventId eventId)
		{
			if (eventId == null) throw new ArgumentNullException("eventId");
			return this.Table.AsEnumerable().Any(row => row.Field<long>("event_id") == eventId.ID);
		}

		/// <summary>
		/// Select all table row columns as EventTag object
		/// </summary>
		/// <returns></returns>
		public IEnumerable<EventTagRecord> GetAllCachedEventTagRecords()
		{
			// Records are built lazily, once per enumeration, so each pass creates new objects.
			return this.Table.AsEnumerable().Select(row => RowToEventTag(row));
		}

		/// <summary>
		/// Select all table row `tag` columns distinctly
		/// </summary>
		/// <returns></returns>
		public IEnumerable<string> GetCachedDistinctEventTags()
		{
			// Distinct compares strings with the default comparer, so tags that differ only in
			// case both appear.
			return this.Table.AsEnumerable().Select(row => row.Field<string>("tag")).Distinct();
		}

		/// <summary>
		/// Select all tag text of event tags with given event Id distinctly
		/// </summary>
		/// <param name="eventId">Event Id</param>
		/// <returns></returns>
		public IEnumerable<string> GetCachedDistinctEventTagsByEventId(EventId eventId)
		{
			if (eventId == null) throw new ArgumentNullException("eventId");
			return
				this.Table.AsEnumerable().
					Where(row => row.Field<long>("event_id") == eventId.ID).
					Select(row => row.Field<string>("tag")).
					Distinct();
		}

		/// <summary>
		/// Select event tags of all events but excluding tags of event with given Id
		/// </summary>
		/// <param name="eventId">Event Id</param>
		/// <returns></returns>
		public IEnumerable<string> GetCachedDistinctEventTagsExceptInEventId(EventId eventId)
		{
			if (eventId == null) throw new ArgumentNullException("eventId");
			IEnumerable<string> all = this.GetCachedDistinctEventTags();
			IEnumerable<string> tags = this.GetCachedDistinctEventTagsByEventId(eventId);
			// Returns tags that the given event does not use. A tag shared with another event is
			// removed as well, because Except works on the text, not on the row.
			return all.Except(tags);
		}

		/// <summary>
		/// A null tag column would throw on this cast, but the column disallows null.
		/// </summary>
		private static EventTagRecord RowToEventTag(DataRow row)
		{
			if (row == null) throw new ArgumentNullException("row");
			return new EventTagRecord(
				new EventTagId((long) row["id"]),
				new EventTagData(
					new EventId((long) row["event_id"]),
					(string) row["tag"]
				)
			);
		}
	}
}
