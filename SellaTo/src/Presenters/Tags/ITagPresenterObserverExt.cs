using System;
using SellaTo.DataTier;
using SellaTo.LogicTier;

namespace SellaTo.Presenters.Tags {
  /// <summary>
  /// Extension methods for the <see cref="ITagObserver"/> interface to factor out commonly used functionalities.
  /// </summary>
  public static class ITagPresenterObserverExt {
    /// <summary>
    /// Establish an Observer/Presenter relationship between the specified ITagObserver and ITagPresenter.
    /// </summary>
    /// <param name="observer"><see cref="ITagObserver"/> instance that will observe the <see cref="ITagPresenter"/> instance.</param>
    /// <param name="presenter"><see cref="ITagPresenter"/> instance that will operate as the Presenter in an M-V-P triad.</param>
    /// <exception cref="ArgumentNullException">Parameter <paramref name="observer"/> is null.</exception>
    public static void Associate(this ITagObserver observer, ITagPresenter presenter) {
      // A null observer has no Presenter to swap, so it is rejected before any handler is touched.
      if (observer == null)
        throw new ArgumentNullException("observer");
      // Re-associating the same presenter returns early; without this the handlers would be
      // removed and added again, which is harmless but wasted work.
      if (observer.Presenter == presenter)
        return;

      // Handlers are detached from the old presenter first, so it stops calling into this observer
      // once the observer moves on.
      if (observer.Presenter != null) {
        observer.Presenter.EventTagInserted -= observer.OnEventTagInserted;
        observer.Presenter.EventTagDeleted -= observer.OnEventTagDeleted;

        observer.Presenter.ProcessingCmdSequence -= observer.OnProcessingCmdSequence;
        observer.Presenter.ProcessedCmdSequence -= observer.OnProcessedCmdSequence;
      }

      // Presenter is set before subscribing, so a handler raised during subscription already sees
      // the new presenter.
      observer.Presenter = presenter;

      // Passing null detaches the observer completely and leaves Presenter null.
      if (presenter != null) {
        presenter.EventTagInserted += observer.OnEventTagInserted;
        presenter.EventTagDeleted += observer.OnEventTagDeleted;

        presenter.ProcessingCmdSequence += observer.OnProcessingCmdSequence;
        presenter.ProcessedCmdSequence += observer.OnProcessedCmdSequence;
      }
    }
  }
}
