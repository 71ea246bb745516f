/*
 * View model for a sortable grid of the GUIDs linked to one event, with add, delete,
 * copy-to-clipboard and selection tracking. Setting EventId loads the rows from the controller.
 * After that the rows change only through the IGuidObserver callbacks, which the constructor
 * subscribes to by associating with the presenter. TryAddNew and Delete ask the controller for the
 * change, and the list updates when the matching insert or delete notification arrives.
 * OnProcessingCmdSequence saves the selection and OnProcessedCmdSequence restores it, so these two
 * must bracket each command sequence.
 */
using SellaTo.Controllers.Guids;
using SellaTo.DataTier;
using SellaTo.Info.TypedKeys;
using SellaTo.Presenters.Guids;
using SellaTo.Settings;
using SellaTo.Utils;
using AlraVia.GuiTier.Common;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace AlraVia.GuiTier.Guids
{
    public sealed class GuidDataGridEditPanelViewModel : BaseViewModel, IGuidObserver, IDisposable
    {
        private readonly IGuidController controller;

        private EventId eventId;

        /// <summary>
        /// Each row is (record key, GUID text). Rows are never edited in place; they are only
        /// removed and added, so the sorted view stays consistent.
        /// </summary>
        private readonly ObservableCollection<Tuple<EventGuidId, string>> items
            = new ObservableCollection<Tuple<EventGuidId, string>>();

        private string addNewBtnToolTip = "New GUID";

        /// <summary>
        /// Message to return when a GUID is not valid.
        /// </summary>
        public string InvalidGuidStr = "Invalid GUID.";

        private string deleteBtnToolTip = "Delete GUID";

        /// <summary>
        /// Key of the most recent insert seen during a command sequence, or null if there was none.
        /// OnProcessedCmdSequence uses it to choose which row to select.
        /// </summary>
        private EventGuidId lastUsedEventGuidId;

        /// <summary>
        /// Selection saved by OnProcessingCmdSequence: the key of the current row and its position
        /// in the view, which is -1 when nothing is selected.
        /// </summary>
        private EventGuidId backupEventGuidId;
        private int backupEventGuidPos;

        public GuidDataGridEditPanelViewModel( IGuidController controller, IGuidPresenter presenter )
        {
            if ( controller == null )
            {
                throw new ArgumentNullException( nameof( controller ) );
            }
            if ( presenter == null )
            {
                throw new ArgumentNullException( nameof( presenter ) );
            }
            this.controller = controller;

            // Registers this instance for insert, delete and command-sequence notifications.
            // Dispose undoes this by associating with null.
            IGuidPresenterObserverExt.Associate( this, presenter );

            ItemsView = CollectionViewSource.GetDefaultView( items );
            // Sorts by the GUID text, not by key, so the order is alphabetical on the string form.
            ItemsView.SortDescriptions.Add( new SortDescription( "Item2", ListSortDirection.Ascending ) );
            // Any change of selection refreshes the properties that depend on CurrentItem, so
            // buttons bound to them enable or disable.
            ItemsView.CurrentChanged += ( sender, e ) =>
            {
                OnPropertyChanged( nameof( CurrentItem ) );
                OnPropertyChanged( nameof( CanCopyToClipboard ) );
                UpdateCanDelete();
            };
        }

        /// <summary>
        /// Makes sure the presenter association is released even if Dispose is never called.
        /// Dispose then suppresses this finalizer so the release is not repeated.
        /// </summary>
        ~GuidDataGridEditPanelViewModel()
        {
            Dispose();
        }

        public void Dispose()
        {
            if ( !IsDisposed )
            {
                IGuidPresenterObserverExt.Associate( this, null );

                IsDisposed = true;
                GC.SuppressFinalize( this );
            }
        }

        public bool IsDisposed { get; private set; }

        public EventId EventId
        {
            get => eventId;
            // Changing the event reloads the list and enables or disables adding.
            set => this.SetProperty( ref eventId, value, onChanged: OnEventIdChanged );
        }

        private void OnEventIdChanged( EventId newValue )
        {
            UpdateCanAddNew();

            RefreshItems();
        }

        private void RefreshItems()
        {
            // Clears the list first, so a null event ID leaves an empty grid.
            items.Clear();
            if ( eventId != null )
            {
                foreach ( var result in controller.FetchEventGuids( eventId ) )
                {
                    items.Add( result );
                }
            }
            // Selects the first row in sorted order after a reload.
            ItemsView.MoveCurrentToFirst();
        }

        public ICollectionView ItemsView { get; }
        public Tuple<EventGuidId, string> CurrentItem
        {
            get => (Tuple<EventGuidId, string>) ItemsView.CurrentItem;
            set
            {
                ItemsView.MoveCurrentTo( value );
                OnPropertyChanged();
            }
        }

        public string AddNewBtnToolTip
        {
            get => addNewBtnToolTip;
            set => this.SetProperty( ref addNewBtnToolTip, value );
        }

        private void UpdateCanAddNew()
        {
            CanAddNew = eventId != null;
        }

        private bool canAddNew;

        public bool CanAddNew
        {
            get => canAddNew;
            set => this.SetProperty( ref canAddNew, value );
        }

        public OperationResult TryAddNew( Guid guid )
        {
            if ( eventId == null )
            {
                throw new InvalidOperationException( "No event ID associated." );
            }

            var newEventGuidData = new SellaTo.Info.Data.EventGuidData( eventId, guid );
            try
            {
                // A null result is treated as "already linked". In that case the existing row with
                // the same GUID text is selected so the user can see it. On success nothing is
                // added here; the row appears only when OnEventGuidInserted runs.
                if ( controller.InsertEventGuid( newEventGuidData ) == null )
                {
                    ItemsView.MoveCurrentTo(
                        ( from item in items
                          where item.Item2 == guid.ToString()
                          select item ).FirstOrDefault() );

                    return new OperationResult( isSuccess: false,
                        message: $"The GUID {guid} is already associated with this event." );
                }
            }
            catch ( SellaTo.LogicTier.SolteniaKbException ex )
            {
                // Knowledgebase errors come back as a failed result carrying the exception
                // message, not as a thrown exception.
                return new OperationResult(
                    isSuccess: false,
                    message: "The following error occurred when trying to access the Soltenia knowledgebase: " + 
                        Environment.NewLine + Environment.NewLine + ex.Message );
            }

            return OperationResult.Success;
        }

        public bool AddDlgShowHelp => UserData.ShowHelp;

        public string DeleteBtnToolTip
        {
            get => deleteBtnToolTip;
            set => this.SetProperty( ref deleteBtnToolTip, value );
        }

        private void UpdateCanDelete()
        {
            CanDelete = CurrentItem != null;
        }

        private bool canDelete;

        public bool CanDelete
        {
            get => canDelete;
            set => this.SetProperty( ref canDelete, value );
        }

        public void Delete()
        {
            if ( CurrentItem == null )
            {
                throw new InvalidOperationException( "No GUID selected." );
            }

            // Only asks the controller to delete. The row leaves the grid in OnEventGuidDeleted.
            controller.DeleteEventGuid( CurrentItem.Item1 );
        }

        public bool UseDeleteSecurityPrompt => UserData.SecurityPromptRemoveGuidFromEvent;

        public Common.MessageBoxSimpleViewModel NewDeleteSecurityPromptViewModel()
        {
            return new Common.MessageBoxSimpleViewModel(
                messageBoxText: $"Do you really want to remove the selected GUID from the event?",
                caption: "Security prompt",
                button: MessageBoxButton.OKCancel );
        }

        public bool CanCopyToClipboard => CurrentItem != null;

        public void CopyToClipboard()
        {
            if ( CanCopyToClipboard )
            {
                // Passing false means the text does not stay on the clipboard after the
                // application exits.
                Clipboard.SetDataObject( CurrentItem.Item2, false );
            }
        }

        #region IGuidObserver implementation

        IGuidPresenter IGuidObserver.Presenter { get; set; }

        void IGuidObserver.OnEventGuidInserted( object sender, EventGuidInsertedEventArgs e )
        {
            if ( e == null )
            {
                throw new ArgumentNullException( nameof( e ) );
            }
            // Removes any row that already has this key before adding, so a repeated insert
            // notification replaces the row instead of duplicating it. If no row matches, Remove
            // gets null and changes nothing.
            items.Remove( ( from x in items where x.Item1 == e.Record.Key select x ).FirstOrDefault() );
            // Records for other events are dropped. The key is still remembered below, even when
            // no row was added.
            if ( e.Record.Data.EventId == eventId )
            {
                items.Add( new Tuple<EventGuidId, string>( e.Record.Key,
                    e.Record.Data.Guid.ToString() ) );
            }
            lastUsedEventGuidId = e.Record.Key;
        }

        void IGuidObserver.OnEventGuidDeleted( object sender, EventGuidDeletedEventArgs e )
        {
            if ( e == null )
            {
                throw new ArgumentNullException( nameof( e ) );
            }
            items.Remove( ( from x in items where x.Item1 == e.ID select x ).FirstOrDefault() );
        }

        void IGuidObserver.OnProcessingCmdSequence( object sender,
            SellaTo.LogicTier.SolteniaKbManagerEventArgs e )
        {
            // Resets the insert marker and saves the selection, so the end of the sequence can
            // tell whether anything was inserted.
            lastUsedEventGuidId = null;
            backupEventGuidId = CurrentItem?.Item1;
            backupEventGuidPos = ItemsView.CurrentPosition;
        }

        void IGuidObserver.OnProcessedCmdSequence( object sender,
            SellaTo.LogicTier.SolteniaKbManagerEventArgs e )
        {
            // No insert happened during the sequence: reselect the saved row by its key if it
            // survived.
            if ( lastUsedEventGuidId == null )
            {
                var backupItem = ( from item in items
                       where item.Item1 == backupEventGuidId
                       select item ).FirstOrDefault();
                if ( backupItem == null )
                {
                    // The saved row is gone, so the same position is kept, clamped to the last
                    // row. For example, a saved position of 3 with 2 rows left gives position 1.
                    // With no rows left, Count - 1 is -1, and nothing is selected.
                    ItemsView.MoveCurrentToPosition(
                        Math.Min( backupEventGuidPos,
                          items.
                            Count - 1 ) );
                }
                else
                {
                    ItemsView.MoveCurrentTo( backupItem );
                }
            }
            else
            {
                // An insert happened during the sequence, so the inserted row is selected.
                ItemsView.MoveCurrentTo( ( from item in items
                                           where item.Item1 == lastUsedEventGuidId
                                           select item ).FirstOrDefault() );
            }
        }

        #endregion IGuidObserver implementation
    }
}
