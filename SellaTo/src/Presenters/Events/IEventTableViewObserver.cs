/*
 * Subscriber side of IEventTableViewPresenter. OnEventRemoved handles the deleted-row arguments,
 * matching the presenter's EventRemoved event. The other two handlers match insert and update.
 */
namespace SellaTo.Presenters.Events
{
    using SellaTo.DataTier;

    public interface IEventTableViewObserver
    {
        IEventTableViewPresenter Presenter { get; set; }

        void OnEventInserted(object sender, EventTableViewInsertedEventArgs e);

        void OnEventRemoved(object sender, EventTableViewDeletedEventArgs e);

        void OnEventUpdated(object sender, EventTableViewUpdatedEventArgs e);

    }
}
