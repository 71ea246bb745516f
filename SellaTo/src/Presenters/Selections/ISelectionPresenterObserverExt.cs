using System;
using SellaTo.DataTier;
using SellaTo.LogicTier;

namespace SellaTo.Presenters.Selections {
  /// <summary>
  /// Extension methods for the <see cref="ISelectionObserver"/> interface to factor out commonly used functionalities.
  /// </summary>
  public static class ISelectionPresenterObserverExt {
    /// <summary>
    /// Establish an Observer/Presenter relationship between the specified ISelectionObserver and ISelectionPresenter.
    /// </summary>
    /// <param name="observer"><see cref="ISelectionObserver"/> instance that will observe the <see cref="ISelectionPresenter"/> instance.</param>
    /// <param name="presenter"><see cref="ISelectionPresenter"/> instance that will operate as the Presenter in an M-V-P triad.</param>
    /// <exception cref="ArgumentNullException">Parameter <paramref name="observer"/> is null.</exception>
    public static void Associate(this ISelectionObserver observer, ISelectionPresenter presenter) {
      if (observer == null)
        throw new ArgumentNullException("observer");
      // Associating with the current presenter returns at once and keeps exactly one subscription
      // per event.
      if (observer.Presenter == presenter)
        return;

      // All five handlers come off the old presenter, including the command-sequence pair, so no
      // stale bracket notifications reach this observer.
      if (observer.Presenter != null) {
        observer.Presenter.SelectionInserted -= observer.OnSelectionInserted;
        observer.Presenter.SelectionDeleted -= observer.OnSelectionDeleted;
        observer.Presenter.SelectionUpdated -= observer.OnSelectionUpdated;

        observer.Presenter.ProcessingCmdSequence -= observer.OnProcessingCmdSequence;
        observer.Presenter.ProcessedCmdSequence -= observer.OnProcessedCmdSequence;
      }

      observer.Presenter = presenter;

      // The subscription set here has to mirror the removal set above, or handlers leak onto old
      // presenters.
      if (presenter != null) {
        presenter.SelectionInserted += observer.OnSelectionInserted;
        presenter.SelectionDeleted += observer.OnSelectionDeleted;
        presenter.SelectionUpdated += observer.OnSelectionUpdated;

        presenter.ProcessingCmdSequence += observer.OnProcessingCmdSequence;
        presenter.ProcessedCmdSequence += observer.OnProcessedCmdSequence;
      }
    }
  }
}
