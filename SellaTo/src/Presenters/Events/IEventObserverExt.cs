using System;
using SellaTo.DataTier;
using SellaTo.LogicTier;

namespace SellaTo.Presenters.Events {
  /// <summary>
  /// Extension methods for the <see cref="IEventObserver"/> interface to factor
  /// out commonly used functionalities.
  /// </summary>
  public static class IEventObserverExt {
    /// <summary>
    /// Establish an Observer/Presenter relationship between the
    /// specified IEventObserver and IEventPresenter.
    /// </summary>
    /// <param name="observer"><see cref="IEventObserver"/> instance that will
    /// observe the <see cref="IEventPresenter"/> instance.</param>
    /// <param name="presenter"><see cref="IEventPresenter"/> instance that will
    /// operate as the Presenter in an M-V-P triad.</param>
    /// <exception cref="ArgumentNullException">Parameter <paramref name="observer"/> is null.</exception>
    public static void Associate(this IEventObserver observer, IEventPresenter presenter) {
      if (observer == null)
        throw new ArgumentNullException("observer");
      // Same presenter returns early so the handlers are not subscribed twice.
      if (observer.Presenter == presenter)
        return;

      // Insert, delete and update handlers are removed from the previous presenter first.
      if (observer.Presenter != null) {
        observer.Presenter.EventInserted -= observer.OnEventInserted;
        observer.Presenter.EventDeleted -= observer.OnEventDeleted;
        observer.Presenter.EventUpdated -= observer.OnEventUpdated;
      }

      observer.Presenter = presenter;
      // observer.Presenter already equals presenter here, so subscribing through either one
      // reaches the same object.
      if (presenter != null) {
        observer.Presenter.EventInserted += observer.OnEventInserted;
        observer.Presenter.EventDeleted += observer.OnEventDeleted;
        observer.Presenter.EventUpdated += observer.OnEventUpdated;
      }
    }
  }
}
