using SellaTo.DataTier;
using SellaTo.LogicTier;

namespace SellaTo.Presenters.Selections
{
    /// <summary>
    ///     This class serves to observe the respective SelectionPresenter specified and handle events fired by it.
    /// </summary>
    public interface ISelectionObserver
    {
        /// <summary>
        ///     The <see cref="ISelectionPresenter"/> observed by this <see cref="ISelectionObserver"/> object.
        /// </summary>
        ISelectionPresenter Presenter { get; set; }

        /// <summary>
        ///     Handles the incoming event emitted after an <see cref="ISelection"/> has been inserted into the database.
        ///     Should call the interface of the <see cref="SelectionManager"/>
        /// </summary>
        /// <param name="sender">the presenter that has been sent the event</param>
        /// <param name="e">
        ///     a custom class containing all additional necessary information to process this event correctly.
        /// </param>
        void OnSelectionInserted(object sender, SelectionInsertedArgs e);

        /// <summary>
        ///     Handles the incoming event emitted after an <see cref="ISelection"/> has been deleted from the database.
        ///     Should call the interface of the <see cref="SelectionManager"/>
        /// </summary>
        /// <param name="sender">the presenter that has been sent the event</param>
        /// <param name="e">
        ///     a custom class containing all additional necessary information to process this event correctly.
        /// </param>
        void OnSelectionDeleted(object sender, SelectionDeletedArgs e);

        /// <summary>
        ///     Handles the incoming event emitted after an <see cref="ISelection"/> has been updated in the database.
        ///     Should call the interface of the <see cref="SelectionManager"/>
        /// </summary>
        /// <param name="sender">the presenter that has been sent the event</param>
        /// <param name="e">
        ///     a custom class containing all additional necessary information to process this event correctly.
        /// </param>
        void OnSelectionUpdated(object sender, SelectionUpdatedArgs e);

        /// <summary>
        ///     Handles the event wherein the manager object has started inserting command sequences for an <see cref="ISelection"/>
        ///     Should call the interface of the <see cref="SelectionManager"/>
        /// </summary>
        /// <param name="sender">the presenter that has been sent the event</param>
        /// <param name="e">
        ///     a custom class containing all additional necessary information to process this event correctly.
        /// </param>
        void OnProcessingCmdSequence(object sender, SolteniaKbManagerEventArgs e);

        /// <summary>
        ///     Handles the event wherein the manager object has finished inserting command sequences for an <see cref="ISelection"/>
        ///     Should call the interface of the <see cref="SelectionManager"/>
        /// </summary>
        /// <param name="sender">the presenter that has been sent the event</param>
        /// <param name="e">
        ///     a custom class containing all additional necessary information to process this event correctly.
        /// </param>
        void OnProcessedCmdSequence(object sender, SolteniaKbManagerEventArgs e);

    }
}
