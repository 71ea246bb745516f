using System;
using SellaTo.DataTier;
using SellaTo.Info.Views;
using SellaTo.LogicTier;
using SellaTo.Presenters.Selections;

namespace SellaTo.Presenters.Events {
  /// <summary>
  /// Represents the event during removal of an instance of <see cref="IEventTableView"/> interface.
  /// </summary>
  public class EventTableViewDeletedEventArgs : EventArgs {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="id">The <see cref="Event"/> object whose data were removed from the <see cref="EventTableView"/> table.</param>
    public EventTableViewDeletedEventArgs(SellaTo.Info.TypedKeys.EventId id) {
      // The id is required; handlers read ID without checking it for null.
      if (id == null)
        throw new ArgumentNullException("id");

      ID = id;
    }

    /// <summary>
    /// Gets the <see cref="Event"/> object whose data were removed from the <see cref="EventTableView"/> table.
    /// </summary>
    public SellaTo.Info.TypedKeys.EventId ID { get; private set; }
  }

  /// <summary>
  /// Represents the event during insert on an instance of <see cref="EventTableView"/> table.
  /// </summary>
  public class EventTableViewInsertedEventArgs : EventArgs {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="evt">The <see cref="IEventTableView"/> that the was inserted.</param>
    public EventTableViewInsertedEventArgs(IEventTableView evt) {
      // The inserted view is required; handlers can use Event without a null check.
      if (evt == null)
        throw new ArgumentNullException("evt");

      Event = evt;
    }

    /// <summary>
    /// Gets the <see cref="IEventTableView"/> table instance that was inserted.
    /// </summary>
    public IEventTableView Event { get; private set; }
  }

  /// <summary>
  /// Represents the event during a update of an <see cref="IEventTableView"/> instance.
  /// </summary>
  public class EventTableViewUpdatedEventArgs : EventArgs {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="evt">The <see cref="IEventTableView"/> that the was updated.</param>
    /// <exception cref="ArgumentNullException"> <paramref name="evt"/> is null.</exception>
    public EventTableViewUpdatedEventArgs(IEventTableView evt) {
      // The updated view is required, so Event is never null for subscribers.
      if (evt == null)
        throw new ArgumentNullException("evt");

      Event = evt;
    }

    /// <summary>
    /// Gets the <see cref="IEventTableView"/> instance that represents the updated <see cref="Info.TypedKeys.EventId"/>.
    /// </summary>
    public IEventTableView Event { get; private set; }
  }

  /// <summary>
  /// Extension methods for the <see cref="IEventTableViewObserver"/> interface to factor
  /// out commonly used functionalities.
  /// </summary>
  public static class IEventTableViewObserverExt {
    /// <summary>
    /// Establish an Observer/Presenter relationship between
    /// the specified <see cref="IEventTableViewObserver"/> and <see cref="IEventTableViewPresenter"/>.
    /// </summary>
    /// <param name="observer"><see cref="IEventTableViewObserver"/> instance that will
    /// observe the <see cref="IEventTableViewPresenter"/> instance.</param>
    /// <param name="presenter"><see cref="IEventTableViewPresenter"/> instance
    /// that will operate as the Presenter in an M-V-P triad.</param>
    /// <exception cref="ArgumentNullException"> <paramref name="observer"/> is null.</exception>
    public static void Associate(this IEventTableViewObserver observer, IEventTableViewPresenter presenter) {
      if (observer == null)
        throw new ArgumentNullException("observer");
      // Same presenter returns early, leaving exactly one subscription per event.
      if (observer.Presenter == presenter)
        return;

      // Insert, remove and update handlers are detached from the old presenter before it is
      // replaced.
      if (observer.Presenter != null) {
        observer.Presenter.EventInserted -= observer.OnEventInserted;
        observer.Presenter.EventRemoved -= observer.OnEventRemoved;

        observer.Presenter.EventUpdated -= observer.OnEventUpdated;
      }

      observer.Presenter = presenter;
      // Subscriptions go through observer.Presenter, which was just set to presenter.
      if (presenter != null) {
        observer.Presenter.EventInserted += observer.OnEventInserted;
        observer.Presenter.EventRemoved += observer.OnEventRemoved;

        observer.Presenter.EventUpdated += observer.OnEventUpdated;
      }
    }
  }
}
