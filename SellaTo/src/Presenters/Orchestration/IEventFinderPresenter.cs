namespace SellaTo.Presenters.Orchestration
{
    using System;

    using SellaTo.DataTier;
    using SellaTo.LogicTier;

    /// <summary>
    /// Raises a notification when a selection is inserted, deleted or updated, and when a command
    /// sequence has been processed.
    /// </summary>
    public interface IEventFinderPresenter
    {
        event EventHandler<SelectionInsertedArgs> SelectionInserted;

        event EventHandler<SelectionDeletedArgs> SelectionDeleted;

        event EventHandler<SelectionUpdatedArgs> SelectionUpdated;

        event EventHandler<SolteniaKbManagerEventArgs> ProcessedCmdSequence;
    }
}
