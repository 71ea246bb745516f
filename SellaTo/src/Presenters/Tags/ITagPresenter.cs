using SellaTo.DataTier;
using SellaTo.LogicTier;
using System;

namespace SellaTo.Presenters.Tags
{
    /// <summary>
    ///     This class serves to pass data between <see cref="ITagManager"/> and any object observing it.
    ///     It can emit events after the successful insertion and deletion in the database.
    /// </summary>
    public interface ITagPresenter
    {
        /// <summary>
        ///     Emits an event after a successful insertion into the data tier.
        ///     This event is invoked by <see cref="TagManager"/>
        /// </summary>
        event EventHandler<EventTagInsertedEventArgs> EventTagInserted;

        /// <summary>
        ///     Emits an event after a successful deletion from the data tier
        ///     This event is invoked by <see cref="TagManager"/>
        /// </summary>
        event EventHandler<EventTagDeletedEventArgs> EventTagDeleted;

        /// <summary>
        ///     Emits an event when the manager class has started inserting commands into the window manager layer
        ///     This event is invoked by <see cref="TagManager"/>
        /// </summary>
        event EventHandler<SolteniaKbManagerEventArgs> ProcessingCmdSequence;

        /// <summary>
        ///     Emits an event when the manager class has finished inserting commands into the window manager layer
        ///     This event is invoked by <see cref="TagManager"/>
        /// </summary>
        event EventHandler<SolteniaKbManagerEventArgs> ProcessedCmdSequence;

    }
}
