/*
 * Publisher of table-row changes. Its EventRemoved event carries deleted-row arguments, and
 * EventInserted and EventUpdated carry their own argument types.
 */
namespace SellaTo.Presenters.Events
{
    using System;

    using SellaTo.DataTier;

    public interface IEventTableViewPresenter
    {
        event EventHandler<EventTableViewInsertedEventArgs> EventInserted;

        event EventHandler<EventTableViewDeletedEventArgs> EventRemoved;

        event EventHandler<EventTableViewUpdatedEventArgs> EventUpdated;
    }
}
