using SellaTo.DataTier;
using System;

namespace SellaTo.Presenters.Selections
{
    /// <summary>
    /// Covers both selection entries and events. Each event is raised only after the data-tier
    /// change has succeeded, so handlers only ever see changes that were already applied.
    /// </summary>
    public interface ISelectionEntryPresenter
    {
        /// <summary>
        ///    Emits an event after a successful insertion into the data tier
        ///    This event is invoked by <see cref="SelectionManager"/>
        /// </summary>
        event EventHandler<SelectionEntryInsertedArgs> SelectionEntryInserted;

        /// <summary>
        ///     Emits an event after a successful deletion from the data tier
        ///     This event is invoked by <see cref="SelectionManager"/>
        /// </summary>
        event EventHandler<SelectionEntryDeletedArgs> SelectionEntryDeleted;

        /// <summary>
        ///     Emits an event after a successful deletion from the data tier
        ///     This event is invoked by <see cref="SelectionManager"/>
        /// </summary>
        event EventHandler<EventDeletedEventArgs> EventDeleted;

        /// <summary>
        ///     Emits an event after a successful update in the data tier
        ///     This event is invoked by <see cref="SelectionManager"/>
        /// </summary>
        event EventHandler<EventUpdatedEventArgs> EventUpdated;
    }
}
