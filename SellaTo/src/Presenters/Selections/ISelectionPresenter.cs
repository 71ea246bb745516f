using SellaTo.DataTier;
using SellaTo.LogicTier;
using System;

namespace SellaTo.Presenters.Selections
{
    /// <summary>
    ///     This class serves to pass data between <see cref="ISelectionManager"/> and any object observing it.
    ///     It can emit events after the successful insertion, deletion, and updating in the database.
    /// </summary>
    public interface ISelectionPresenter
    {
        /// <summary>
        ///     Emits an event after a successful insertion into the data tier.
        ///     This event is invoked by <see cref="SelectionManager"/>
        /// </summary>
        event EventHandler<SelectionInsertedArgs> SelectionInserted;

        /// <summary>
        ///     Emits an event after a successful deletion from the data tier
        ///     This event is invoked by <see cref="SelectionManager"/>
        /// </summary>
        event EventHandler<SelectionDeletedArgs> SelectionDeleted;

        /// <summary>
        ///     Emits an event after a Selection has been modified in the data tier
        ///     This event is invoked by <see cref="SelectionManager"/>
        /// </summary>
        event EventHandler<SelectionUpdatedArgs> SelectionUpdated;

        /// <summary>
        ///     Emits an event when the manager class has started inserting commands into the window manager layer
        ///     This event is invoked by <see cref="SelectionManager"/>
        /// </summary>
        event EventHandler<SolteniaKbManagerEventArgs> ProcessingCmdSequence;

        /// <summary>
        ///     Emits an event when the manager class has finished inserting commands into the window manager layer
        ///     This event is invoked by <see cref="SelectionManager"/>
        /// </summary>
        event EventHandler<SolteniaKbManagerEventArgs> ProcessedCmdSequence;

    }
}
