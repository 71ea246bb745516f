/*
 * Raises one plain notification when the filtered events panel's visible-item state changes.
 */
namespace SellaTo.Presenters.Orchestration
{
    using System;

    public interface IEventsTabPanelViewModelPresenter
    {
        event EventHandler FilteredEventPanelHasVisibleItemChanged;
    }
}
