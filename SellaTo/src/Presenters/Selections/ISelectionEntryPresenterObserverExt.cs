using System;
using SellaTo.DataTier;

namespace SellaTo.Presenters.Selections {
  /// <summary>
  /// Extension methods for the <see cref="ISelectionEntryObserver"/> interface to factor out commonly used functionalities.
  /// </summary>
  public static class ISelectionEntryPresenterObserverExt {
    /// <summary>
    /// Establish an Observer/Presenter relationship between the specified ISelectionEntryObserver and ISelectionEntryPresenter.
    /// </summary>
    /// <param name="observer"><see cref="ISelectionEntryObserver"/> instance that will observe the <see cref="ISelectionEntryPresenter"/> instance.</param>
    /// <param name="presenter"><see cref="ISelectionEntryPresenter"/> instance that will operate as the Presenter in an M-V-P triad.</param>
    /// <exception cref="ArgumentNullException">Parameter <paramref name="observer"/> is null.</exception>
    public static void Associate(this ISelectionEntryObserver observer, ISelectionEntryPresenter presenter) {
      if (observer == null)
        throw new ArgumentNullException("observer");
      // A repeat call with the same presenter is a no-op, so each handler stays subscribed exactly
      // once.
      if (observer.Presenter == presenter)
        return;

      // The old presenter's event and selection-entry handlers are removed before switching, so an
      // observer never hears from two presenters.
      if (observer.Presenter != null) {
        observer.Presenter.SelectionEntryInserted -= observer.OnSelectionEntryInserted;
        observer.Presenter.SelectionEntryDeleted -= observer.OnSelectionEntryDeleted;

        observer.Presenter.EventDeleted -= observer.OnEventDeleted;
        observer.Presenter.EventUpdated -= observer.OnEventUpdated;
      }

      observer.Presenter = presenter;

      // A null presenter only detaches; no handlers are added.
      if (presenter != null) {
        presenter.SelectionEntryInserted += observer.OnSelectionEntryInserted;
        presenter.SelectionEntryDeleted += observer.OnSelectionEntryDeleted;

        presenter.EventDeleted += observer.OnEventDeleted;
        presenter.EventUpdated += observer.OnEventUpdated;
      }
    }
  }
}
