/*
 * Publisher side of event changes. It raises insert, delete and update notifications whose
 * data-tier argument types match the IEventObserver handlers.
 */
namespace SellaTo.Presenters.Events
{
    using System;

    using SellaTo.DataTier;

    public interface IEventPresenter
    {
        event EventHandler<EventInsertedEventArgs> EventInserted;

        event EventHandler<EventDeletedEventArgs> EventDeleted;

        event EventHandler<EventUpdatedEventArgs> EventUpdated;
    }
}
