namespace SellaTo.Presenters.Orchestration
{
    using System;

    using SellaTo.DataTier;

    /// <summary>
    /// Raises a notification when a selection is inserted, deleted or updated.
    /// </summary>
    public interface IEventFinderPresenter
    {
        event EventHandler<SelectionInsertedArgs> SelectionInserted;

        event EventHandler<SelectionDeletedArgs> SelectionDeleted;

        event EventHandler<SelectionUpdatedArgs> SelectionUpdated;
    }
}
