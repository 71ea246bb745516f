using SellaTo.DataTier;
using SellaTo.LogicTier;

namespace SellaTo.Presenters.Tags
{
    /// <summary>
    ///     This class serves to observe the respective TagPresenter specified and handle events fired by it.
    /// </summary>
    public interface ITagObserver
    {
        /// <summary>
        ///     The <see cref="ITagPresenter"/> observed by this <see cref="ITagObserver"/> object.
        /// </summary>
        ITagPresenter Presenter { get; set; }

        /// <summary>
        ///     Handles the incoming event emitted after an <see cref="ITag"/> has been inserted into the database.
        ///     Should call the interface of the <see cref="TagManager"/>
        /// </summary>
        /// <param name="sender">the presenter that has been sent the event</param>
        /// <param name="e">
        ///     a custom class containing all additional necessary information to process this event correctly.
        /// </param>
        void OnEventTagInserted(object sender, EventTagInsertedEventArgs e);

        /// <summary>
        ///     Handles the incoming event emitted after an <see cref="ITag"/> has been deleted from the database.
        ///     Should call the interface of the <see cref="TagManager"/>
        /// </summary>
        /// <param name="sender">the presenter that has been sent the event</param>
        /// <param name="e">
        ///     a custom class containing all additional necessary information to process this event correctly.
        /// </param>
        void OnEventTagDeleted(object sender, EventTagDeletedEventArgs e);

        /// <summary>
        ///     Handles the event wherein the manager object has started inserting command sequences for an <see cref="IEventTag"/>
        ///     Should call the interface of the <see cref="TagManager"/>
        /// </summary>
        /// <param name="sender">the presenter that has been sent the event</param>
        /// <param name="e">
        ///     a custom class containing all additional necessary information to process this event correctly.
        /// </param>
        void OnProcessingCmdSequence(object sender, SolteniaKbManagerEventArgs e);

        /// <summary>
        ///     Handles the event wherein the manager object has finished inserting command sequences for an <see cref="IEventTag"/>.
        ///     Should call the interface of the <see cref="TagManager"/>.
        /// </summary>
        /// <param name="sender">the presenter that has been sent the event</param>
        /// <param name="e">
        ///     a custom class containing all additional necessary information to process this event correctly.
        /// </param>
        void OnProcessedCmdSequence(object sender, SolteniaKbManagerEventArgs e);

    }
}
