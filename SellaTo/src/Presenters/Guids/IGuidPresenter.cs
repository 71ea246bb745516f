/*
 * Publisher of guid changes. It raises guid inserted and deleted events, plus command sequence
 * events both while processing runs and after it completes.
 */
namespace SellaTo.Presenters.Guids
{
    using System;

    using SellaTo.DataTier;
    using SellaTo.LogicTier;

    public interface IGuidPresenter
    {
        event EventHandler<EventGuidInsertedEventArgs> EventGuidInserted;

        event EventHandler<EventGuidDeletedEventArgs> EventGuidDeleted;

        event EventHandler<SolteniaKbManagerEventArgs> ProcessingCmdSequence;

        event EventHandler<SolteniaKbManagerEventArgs> ProcessedCmdSequence;
    }
}
