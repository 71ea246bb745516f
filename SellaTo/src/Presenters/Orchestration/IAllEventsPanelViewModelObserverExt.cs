using System;

namespace SellaTo.Presenters.Orchestration {
  /// <summary>
  /// Extension methods for the <see cref="IEventsTabPanelViewModelObserver"/> interface to factor out commonly used functionalities.
  /// </summary>
  public static class IAllEventsPanelViewModelObserverExt {
    /// <summary>
    /// Establish an Observer/Presenter relationship between the specified IAllEventsPanelViewModelObserver and IAllEventsPanelViewModelPresenter.
    /// </summary>
    /// <param name="observer"><see cref="IEventsTabPanelViewModelObserver "/> instance that will observe the <see cref="IEventsTabPanelViewModelPresenter "/> instance.</param>
    /// <param name="presenter"><see cref="IEventsTabPanelViewModelPresenter "/> instance that will operate as the Presenter in an M-V-P triad.</param>
    /// <exception cref="ArgumentNullException">Parameter <paramref name="observer"/> is null.</exception>
    public static void Associate(this IEventsTabPanelViewModelObserver observer, IEventsTabPanelViewModelPresenter presenter) {
      if (observer == null)
        throw new ArgumentNullException("observer");
      // Returning early for the same presenter avoids stacking a second copy of the handler.
      if (observer.Presenter == presenter)
        return;

      // Only one event is wired here, so detaching it fully releases the old presenter's hold on
      // this observer.
      if (observer.Presenter != null) 
        observer.Presenter.FilteredEventPanelHasVisibleItemChanged -= observer.OnFilteredEventPanelHasVisibleItemChanged;

      observer.Presenter = presenter;
      // Null presenter leaves the observer unsubscribed.
      if (presenter != null)
        presenter.FilteredEventPanelHasVisibleItemChanged += observer.OnFilteredEventPanelHasVisibleItemChanged;
    }
  }
}
