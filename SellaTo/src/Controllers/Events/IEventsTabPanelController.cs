namespace SellaTo.Controllers.Events
{
    /// <summary>
    /// Drives the tabs of all events and of the filtered events.
    /// </summary>
    public interface IEventsTabPanelController : IAllEventsPanelController, IFilteredEventsPanelController
    {
    }
}
