/*
 * Query contract that adds a check of whether an event is shown in the filtered events panel.
 */
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;

namespace AlraVia.GuiTier.Orchestration
{
	public interface IEventFinderQueries : ISolteniaKbQueryable
	{
		bool IsShownInFilteredEventsPanel(EventId eventId);
	}
}
