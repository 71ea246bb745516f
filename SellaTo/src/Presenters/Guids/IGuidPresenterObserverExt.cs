using System;
using SellaTo.DataTier;
using SellaTo.LogicTier;

namespace SellaTo.Presenters.Guids {
  /// <summary>
  /// Extension methods for the <see cref="IGuidObserver"/> interface to factor out commonly used functionalities.
  /// </summary>
  public static class IGuidPresenterObserverExt {
    /// <summary>
    /// Establish an Observer/Presenter relationship between the specified IGuidObserver and IGuidPresenter.
    /// </summary>
    /// <param name="observer"><see cref="IGuidObserver"/> instance that will observe the <see cref="IGuidPresenter"/> instance.</param>
    /// <param name="presenter"><see cref="IGuidPresenter"/> instance that will operate as the Presenter in an M-V-P triad.</param>
    /// <exception cref="ArgumentNullException">Parameter <paramref name="observer"/> is null.</exception>
    public static void Associate(this IGuidObserver observer, IGuidPresenter presenter) {
      if (observer == null)
        throw new ArgumentNullException("observer");
      // Same presenter means nothing to do, and handlers are never added twice.
      if (observer.Presenter == presenter)
        return;

      // Guid and command-sequence handlers are taken off the previous presenter before it is
      // replaced.
      if (observer.Presenter != null) {
        observer.Presenter.EventGuidInserted -= observer.OnEventGuidInserted;
        observer.Presenter.EventGuidDeleted -= observer.OnEventGuidDeleted;

        observer.Presenter.ProcessingCmdSequence -= observer.OnProcessingCmdSequence;
        observer.Presenter.ProcessedCmdSequence -= observer.OnProcessedCmdSequence;
      }

      observer.Presenter = presenter;

      // With a null presenter the observer is left detached.
      if (presenter != null) {
        presenter.EventGuidInserted += observer.OnEventGuidInserted;
        presenter.EventGuidDeleted += observer.OnEventGuidDeleted;

        presenter.ProcessingCmdSequence += observer.OnProcessingCmdSequence;
        presenter.ProcessedCmdSequence += observer.OnProcessedCmdSequence;
      }
    }
  }
}
