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
	/// Caches the object identifiers attached to events. Each row links one event_id to one guid
	/// string, and one event can have many rows.
	/// </summary>
	public class EventGuidTableProvider : BaseTableProvider
	{
		public EventGuidTableProvider(SolteniaKbAccess solteniaKb) : base(solteniaKb)
		{
			var id = new System.Data.DataColumn();
			id.AllowDBNull = false;
			id.ColumnName = "id";
			id.DataType = typeof(long);
			var eventId = new System.Data.DataColumn();
			eventId.AllowDBNull = false;
			eventId.ColumnName = "event_id";
			eventId.DataType = typeof(long);
			var guid = new System.Data.DataColumn();
			guid.AllowDBNull = false;
			guid.ColumnName = "guid";
			guid.DataType = typeof(string);
			this.Table.Columns.AddRange(new[] {id, eventId, guid});
			this.Table.PrimaryKey = new[] {id};
		}

		public void Fill()
		{
			this.SolteniaKb.SelectEventGuids(this);
			this.IsInvalidated = false;
		}

		/// <summary>
		/// Reads from the store, not from the cache. The result is nullable, so a caller must
		/// handle a missing guid.
		/// </summary>
		public Guid? GetEventGuidGuidById(EventGuidId eventGuidId)
		{
			if (eventGuidId == null) throw new ArgumentNullException("eventGuidId");
			return this.SolteniaKb.FetchEventGuidGuid(eventGuidId);
		}

		public IEnumerable<EventGuidId> GetEventGuidIdsByEventId(EventId eventId)
		{
			if (eventId == null) throw new ArgumentNullException("eventId");
			return this.SolteniaKb.SelectEventGuidIdsByEventId(eventId);
		}

		/// <summary>
		/// Check if a table row is found with event_id column equals to given Id
		/// </summary>
		/// <param name="eventId">Event Id</param>
		/// <returns></returns>
		public bool AnyCachedEventGuidByEventId(EventId eventId)
		{
			if (eventId == null) throw new ArgumentNullException("eventId");
			// Only looks at rows already loaded, so it returns false until Fill has run.
			return this.Table.AsEnumerable().Any(row => row.Field<long>("event_id") == eventId.ID);
		}

		/// <summary>
		/// Select all `guid` column values of all table rows with given event_id
		/// </summary>
		/// <param name="eventId">Event Id</param>
		/// <returns></returns>
		public IEnumerable<string> GetCachedDistinctEventGuidsByEventId(EventId eventId)
		{
			if (eventId == null) throw new ArgumentNullException("eventId");
			// The result is lazy. It is evaluated when enumerated, so it sees the rows present at
			// that time, not at call time.
			return
				this.Table.AsEnumerable().
					Where(row => row.Field<long>("event_id") == eventId.ID).
					Select(row => row.Field<string>("guid")).
					Distinct();
		}

		/// <summary>
		/// Check if each and every table row with event_id_1 has a guid column value that is also associated with event_id_2
		/// </summary>
		/// <param name="eventId_1">First Event Id</param>
		/// <param name="eventId_2">Second Event Id</param>
		/// <returns>
		/// Returns "true" if Event [eventId_1] has all the object-ids Event [eventId_2] has, and Event [eventId_2] vice versa.
		/// Returns "true" if Event [eventId_1] has no object-id and Event [eventId_2] has no object-id.
		/// </returns>
		public bool CachedEventGuidsAreInexistantOrIdentical(EventId eventId_1, EventId eventId_2)
		{
			if (eventId_1 == null) throw new ArgumentNullException("eventId_1");
			if (eventId_2 == null) throw new ArgumentNullException("eventId_2");
			var guids_1 = this.GetCachedDistinctEventGuidsByEventId(eventId_1);
			var guids_2 = this.GetCachedDistinctEventGuidsByEventId(eventId_2);
			// SetEquals ignores order and duplicates. When both events have no guids, two empty
			// sets compare equal and the result is true.
			var firstGuidSet = new HashSet<string>(guids_1);
			return firstGuidSet.SetEquals(guids_2);
		}

		/// <summary>
		/// Check if both Event [eventId_1] and Event [eventId_2] have an identical set of guids against at least one guid being available in any of the two Events
		/// </summary>
		/// <param name="eventId_1">First Event Id</param>
		/// <param name="eventId_2">Second Event Id</param>
		/// <returns>
		/// Returns "true" if Event [eventId_1] has at least one object-id and has all the object-ids Event [eventId_2] has, and Event [eventId_2] vice versa.
		/// Returns "false" if Event [eventId_1] has no object-id and Event [eventId_2] has no object-id.
		/// </returns>
		public bool CachedEventGuidsAreExistantAndIdentical(EventId eventId_1, EventId eventId_2)
		{
			if (eventId_1 == null) throw new ArgumentNullException("eventId_1");
			if (eventId_2 == null) throw new ArgumentNullException("eventId_2");
			var guids_1 = this.GetCachedDistinctEventGuidsByEventId(eventId_1);
			var guids_2 = this.GetCachedDistinctEventGuidsByEventId(eventId_2);
			var firstGuidSet = new HashSet<string>(guids_1);
			// An empty first set returns false here. If the first set is non-empty, SetEquals
			// already rejects an empty second set, so two events without guids never match.
			if (firstGuidSet.Count == 0) return false;
			return firstGuidSet.SetEquals(guids_2);
		}

		/// <summary>
		/// Check if Event [1] and Event [2] have at least one object-id in common or none at all
		/// </summary>
		/// <param name="eventId_1">First Event Id</param>
		/// <param name="eventId_2">Second Event Id</param>
		/// <returns>
		/// Returns "true" if Event [eventId_1] has no object-id and Event [eventId_2] has no object-id.
		/// Returns "true" if Event [eventId_1] has some at least one object-id in common with Event [eventId_2].
		/// </returns>
		public bool CachedEventGuidsAreInexistantOrIntersecting(EventId eventId_1, EventId eventId_2)
		{
			if (eventId_1 == null) throw new ArgumentNullException("eventId_1");
			if (eventId_2 == null) throw new ArgumentNullException("eventId_2");
			var guids_1 = this.GetCachedDistinctEventGuidsByEventId(eventId_1);
			var guids_2 = this.GetCachedDistinctEventGuidsByEventId(eventId_2);
			// Both lazy queries are enumerated here and again on the next line. When exactly one
			// side is empty, the intersection below is empty and the result is false.
			if (guids_1.Count() == 0 && guids_2.Count() == 0) return true;
			return guids_1.Intersect(guids_2).Any();
		}

		/// <summary>
		/// Check if Event [1] and Event [2] have at least one object-id in common
		/// </summary>
		/// <param name="eventId_1">First Event Id</param>
		/// <param name="eventId_2">Second Event Id</param>
		/// <returns>
		/// Returns "true" if Event [eventId_1] and Event [eventId_2] have some at least one object-id in common.
		/// </returns>
		public bool CachedEventGuidsAreExistantAndIntersecting(EventId eventId_1, EventId eventId_2)
		{
			if (eventId_1 == null) throw new ArgumentNullException("eventId_1");
			if (eventId_2 == null) throw new ArgumentNullException("eventId_2");
			IEnumerable<string> guids_1 = this.GetCachedDistinctEventGuidsByEventId(eventId_1);
			IEnumerable<string> guids_2 = this.GetCachedDistinctEventGuidsByEventId(eventId_2);
			// Any stops at the first shared guid. If either event has no guids, the result is
			// false.
			return guids_1.Intersect(guids_2).Any();
		}

		/// <summary>
		/// Turns a cached row into a record. The guid text must parse as a Guid, otherwise the Guid
		/// constructor throws FormatException.
		/// </summary>
		public static EventGuidRecord RowToEventGuidRecord(DataRow row)
		{
			if (row == null) throw new ArgumentNullException("row");
			return new EventGuidRecord(
				new EventGuidId((long) row["id"]),
				new EventGuidData(
					new EventId((long) row["event_id"]),
					new Guid((string) row["guid"])
				)
			);
		}
	}
}
