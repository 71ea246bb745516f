/*
 * Subscriber side of IGuidPresenter. It handles guid insertions and deletions, and receives notice
 * both while a command sequence is being processed and after it has been processed.
 */
namespace SellaTo.Presenters.Guids
{
    using SellaTo.DataTier;
    using SellaTo.LogicTier;

    public interface IGuidObserver
    {
        IGuidPresenter Presenter { get; set; }

        void OnEventGuidInserted(object sender, EventGuidInsertedEventArgs e);

        void OnEventGuidDeleted(object sender, EventGuidDeletedEventArgs e);

        void OnProcessingCmdSequence(object sender, SolteniaKbManagerEventArgs e);

        void OnProcessedCmdSequence(object sender, SolteniaKbManagerEventArgs e);
    }
}
