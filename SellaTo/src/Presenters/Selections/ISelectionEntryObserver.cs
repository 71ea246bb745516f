/*
 * Reacts to selection entries being inserted or deleted. It also takes the same event deleted and
 * updated arguments that IEventObserver receives.
 */
namespace SellaTo.Presenters.Selections
{
    using SellaTo.DataTier;

    public interface ISelectionEntryObserver
    {
        ISelectionEntryPresenter Presenter { get; set; }

        void OnSelectionEntryInserted(object sender, SelectionEntryInsertedArgs e);

        void OnSelectionEntryDeleted(object sender, SelectionEntryDeletedArgs e);

        void OnEventDeleted(object sender, EventDeletedEventArgs e);

        void OnEventUpdated(object sender, EventUpdatedEventArgs e);
    }
}
