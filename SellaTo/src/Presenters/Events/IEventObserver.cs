/*
 * Subscriber side of IEventPresenter. It holds its presenter and has one handler each for the
 * inserted, deleted and updated notifications, with matching argument types.
 */
namespace SellaTo.Presenters.Events
{
    using SellaTo.DataTier;

    public interface IEventObserver
    {
        IEventPresenter Presenter { get; set; }

        void OnEventInserted(object sender, EventInsertedEventArgs e);

        void OnEventDeleted(object sender, EventDeletedEventArgs e);

        void OnEventUpdated(object sender, EventUpdatedEventArgs e);

    }
}
