using System;
using SellaTo.DataTier;
using SellaTo.LogicTier;

namespace SellaTo.Presenters.Orchestration {
  /// <summary>
  /// Extension methods for the <see cref="IEventFinderObserver"/> interface to factor
  /// out commonly used functionalities.
  /// </summary>
  public static class IEventFinderObserverExt {
    /// <summary>
    /// Establish an Observer/Presenter relationship between
    /// the specified IEventFinderObserver and IEventFinderPresenter.
    /// </summary>
    /// <param name="observer"><see cref="IEventFinderObserver"/> instance that
    /// will observe the <see cref="IEventFinderPresenter"/> instance.</param>
    /// <param name="presenter"><see cref="IEventFinderPresenter"/> instance
    /// that will operate as the Presenter in an M-V-P triad.</param>
    /// <exception cref="ArgumentNullException">Parameter <paramref name="observer"/> is null.</exception>
    public static void Associate(this IEventFinderObserver observer, IEventFinderPresenter presenter) {
      if (observer == null)
        throw new ArgumentNullException("observer");
      // A repeated association is a no-op, keeping one handler per selection event.
      if (observer.Presenter == presenter)
        return;

      // The handlers are removed from the old presenter before switching.
      if (observer.Presenter != null) {
        observer.Presenter.SelectionInserted -= observer.OnSelectionInserted;
        observer.Presenter.SelectionDeleted -= observer.OnSelectionDeleted;
        observer.Presenter.SelectionUpdated -= observer.OnSelectionUpdated;
        observer.Presenter.ProcessedCmdSequence -= observer.OnProcessedCmdSequence;
      }

      observer.Presenter = presenter;
      // Add and remove lists must match, or the old presenter keeps calling this observer.
      if (presenter != null) {
        presenter.SelectionInserted += observer.OnSelectionInserted;
        presenter.SelectionDeleted += observer.OnSelectionDeleted;
        presenter.SelectionUpdated += observer.OnSelectionUpdated;
        presenter.ProcessedCmdSequence += observer.OnProcessedCmdSequence;
      }
    }
  }
}
