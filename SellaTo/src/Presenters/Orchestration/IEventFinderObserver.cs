/*
 * Subscriber side of IEventFinderPresenter. It handles selections being inserted, deleted and
 * updated, and a processed command sequence, using the presenter's argument types.
 */
namespace SellaTo.Presenters.Orchestration
{
    using SellaTo.DataTier;
    using SellaTo.LogicTier;

    public interface IEventFinderObserver
    {
        IEventFinderPresenter Presenter { get; set; }

        void OnSelectionInserted(object sender, SelectionInsertedArgs e);

        void OnSelectionDeleted(object sender, SelectionDeletedArgs e);

        void OnSelectionUpdated(object sender, SelectionUpdatedArgs e);

        void OnProcessedCmdSequence(object sender, SolteniaKbManagerEventArgs e);

    }
}
