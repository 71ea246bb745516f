/*
 * Subscriber that holds its presenter and reacts when the filtered events panel's visible-item
 * state changes.
 */
namespace SellaTo.Presenters.Orchestration
{
    using System;

    public interface IEventsTabPanelViewModelObserver
    {
        IEventsTabPanelViewModelPresenter Presenter { get; set; }

        void OnFilteredEventPanelHasVisibleItemChanged(object sender, EventArgs e);
    }
}
