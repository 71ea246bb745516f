/*
 * A WPF view model that shows the tags of one event, sorted by label, and lets the UI add, delete
 * and copy them. Setting EventId reloads the list from the controller. Add and delete requests go
 * to the controller; the list itself changes only when the associated presenter calls the
 * ITagObserver methods. Around each command sequence, the processing callback saves the selection
 * and the processed callback restores it, preferring the most recently inserted tag. Dispose
 * detaches the observer from the presenter, and the finalizer calls Dispose as a fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using SellaTo.Controllers.Tags;
using SellaTo.DataTier;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;
using SellaTo.Presenters.Tags;
using SellaTo.Settings;
using SellaTo.Utils;
using AlraVia.GuiTier.Common;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace AlraVia.GuiTier.Tags
{
    public sealed class TagDataGridEditPanelViewModel : BaseViewModel, ITagObserver, IDisposable
    {
        /// <summary>
        /// Destructor.
        /// </summary>
        ~TagDataGridEditPanelViewModel()
        {
            Dispose();
        }

        /// <summary>
        /// This function is called to discard any native resource (presenter associations).
        /// It is safe to call this function multiple times. The function also detaches this
        /// observer from the presenter it is associated with.
        /// </summary>
        public void Dispose()
        {
            if (!IsDisposed)
            {
                ((ITagObserver)this).Associate(null);
                IsDisposed = true;
                // Once disposed explicitly, the finalizer would have nothing left to do, so it is
                // suppressed.
                GC.SuppressFinalize(this);
            }
        }

        public bool IsDisposed { get; private set; }

        private readonly ITagController controller;

        private EventId eventId;
        /// <summary>
        /// Holds the ID of the latest inserted tag. It is cleared when a command sequence starts
        /// and when that tag is deleted.
        /// </summary>
        private EventTagId lastUsedEventTagId;
        /// <summary>
        /// Holds the selected tag ID and view position, captured when a command sequence starts so
        /// the selection can be restored afterwards.
        /// </summary>
        private EventTagId backupEventTagId;
        private int backupEventTagPos;

        private bool canAddNew;
        private bool canDelete;

        /// <summary>
        /// Item1 is the tag's ID and Item2 its label; the UI reads these rows through ItemsView,
        /// not directly.
        /// </summary>
        private readonly ObservableCollection<Tuple<EventTagId, string>> items =
            new ObservableCollection<Tuple<EventTagId, string>>();

        private string addNewBtnToolTip = "New tag";
        private string deleteBtnToolTip = "Delete tag";

        public TagDataGridEditPanelViewModel(ITagController controller, ITagPresenter presenter)
        {
            if (controller == null)
            {
                throw new ArgumentNullException(nameof(controller));
            }

            if (presenter == null)
            {
                throw new ArgumentNullException(nameof(presenter));
            }

            this.controller = controller;
            ((ITagObserver)this).Associate(presenter);

            ItemsView = CollectionViewSource.GetDefaultView(items);
            // The sort key is the string "Item2", so it must match the Tuple property name; rows
            // are ordered by label.
            ItemsView.SortDescriptions.Add(new SortDescription("Item2", ListSortDirection.Ascending));
            // CurrentItem, CanCopyToClipboard and CanDelete all derive from the view's current
            // item, so each selection change refreshes them.
            ItemsView.CurrentChanged += delegate
            {
                OnPropertyChanged("CurrentItem");
                OnPropertyChanged("CanCopyToClipboard");
                UpdateCanDelete();
            };
        }

        public EventId EventId
        {
            get
            {
                return this.eventId;
            }

            set
            {
                // The OnEventIdChanged callback updates CanAddNew and reloads the rows for the new
                // event.
                SetProperty(ref this.eventId, value, "EventId", null, OnEventIdChanged);
            }
        }

        private void OnEventIdChanged(EventId newValue)
        {
            UpdateCanAddNew();
            RefreshItems();
        }

        private void RefreshItems()
        {
            // Clearing first means a null event ID leaves the list empty. Moving to the first row
            // of an empty view selects nothing, which makes CanDelete false.
            this.items.Clear();

            if (this.eventId != null)
            {
                foreach (var tuple in this.controller.FetchEventTags(this.eventId))
                {
                    this.items.Add(tuple);
                }
            }

            ItemsView.MoveCurrentToFirst();
        }

        public IEnumerable<string> AutocompleteTags
        {
            get
            {
                if (this.eventId == null)
                {
                    return Enumerable.Empty<string>();
                }
                else
                {
                    // Tags already on this event are excluded, so the add dialog only suggests
                    // labels that can still be added.
                    return this.controller.GetActiveCachedDistinctEventTagsExceptInEventId(this.eventId);
                }
            }
        }

        public ICollectionView ItemsView { get; }

        public Tuple<EventTagId, string> CurrentItem
        {
            get
            {
                return (Tuple<EventTagId, string>)ItemsView.CurrentItem;
            }

            set
            {
                ItemsView.MoveCurrentTo(value);
                OnPropertyChanged("CurrentItem");
            }
        }

        public string AddNewBtnToolTip
        {
            get
            {
                return this.addNewBtnToolTip;
            }

            set
            {
                SetProperty(ref this.addNewBtnToolTip, value, "AddNewBtnToolTip");
            }
        }

        private void UpdateCanAddNew()
        {
            CanAddNew = this.eventId != null;
        }

        public bool CanAddNew
        {
            get
            {
                return this.canAddNew;
            }

            set
            {
                SetProperty(ref this.canAddNew, value, "CanAddNew");
            }
        }

        /// <summary>
        /// A success result does not add a row here; the row appears when the presenter reports the
        /// insert through OnEventTagInserted.
        /// </summary>
        public OperationResult TryAddNew(string tag)
        {
            if (this.eventId == null)
            {
                throw new InvalidOperationException("No event ID associated.");
            }

            if (string.IsNullOrWhiteSpace(tag))
            {
                return new OperationResult(false, "The tag must not be empty.");
            }

            var newData = new EventTagData(this.eventId, tag);

            try
            {
                EventTagId id = this.controller.InsertEventTag(newData);

                // A null ID means the controller did not insert the tag. For example, if the event
                // already has "red" and "red" is added again, the existing "red" row is selected
                // and a failure message is returned.
                if (id == null)
                {
                    ItemsView.MoveCurrentTo(
                        items.Where(
                            (Tuple<EventTagId, string> item) => item.Item2 == tag).FirstOrDefault());

                    return new OperationResult(false, "The tag " + tag + " is already associated with this event.");
                }
            }
            catch (SolteniaKbException exc)
            {
                return new OperationResult(
                    false,
                    "The following error occurred when trying to access the Soltenia knowledgebase: " +
                        Environment.NewLine + Environment.NewLine + exc.Message);
            }

            return OperationResult.Success;
        }

        /// <summary>
        /// Builds the add-tag dialog model with the same autocomplete list and the user's help
        /// setting.
        /// </summary>
        public TagAddDlgViewModel NewTagAddDlgViewModel()
        {
            var vm = new TagAddDlgViewModel();
            vm.SetAutocompleteTags(AutocompleteTags);
            vm.SetShowHelp(UserData.ShowHelp);
            return vm;
        }

        public string DeleteBtnToolTip
        {
            get
            {
                return this.deleteBtnToolTip;
            }

            set
            {
                SetProperty(ref this.deleteBtnToolTip, value, "DeleteBtnToolTip");
            }
        }

        private void UpdateCanDelete()
        {
            CanDelete = CurrentItem != null;
        }

        public bool CanDelete
        {
            get
            {
                return this.canDelete;
            }

            set
            {
                SetProperty(ref this.canDelete, value, "CanDelete");
            }
        }

        /// <summary>
        /// Throws when nothing is selected. The row is removed later, when the presenter calls
        /// OnEventTagDeleted.
        /// </summary>
        public void Delete()
        {
            if (CurrentItem == null)
            {
                throw new InvalidOperationException("No tag selected.");
            }

            this.controller.DeleteEventTag(CurrentItem.Item1);
        }

        /// <summary>
        /// Read from user settings each time, so the UI decides whether to confirm with the prompt
        /// built below.
        /// </summary>
        public bool UseDeleteSecurityPrompt => UserData.SecurityPromptRemoveTagFromEvent;

        public MessageBoxSimpleViewModel NewDeleteSecurityPromptViewModel()
        {
            return new MessageBoxSimpleViewModel(
                "Do you really want to remove the selected tag from the event?",
                "Security prompt",
                MessageBoxButton.OKCancel,
                MessageBoxImage.None);
        }

        public bool CanCopyToClipboard => CurrentItem != null;

        public void CopyToClipboard()
        {
            if (CanCopyToClipboard)
            {
                // Only the label text is placed on the clipboard. With copy set to false, the data
                // is not kept after the application exits.
                Clipboard.SetDataObject(CurrentItem.Item2, copy: false);
            }
        }

        ITagPresenter ITagObserver.Presenter { get; set; }

        /// <summary>
        /// Any row with the same ID is removed first, so reporting an existing tag again does not
        /// produce a duplicate. The row is re-added only when the tag belongs to the displayed
        /// event, yet the ID is recorded in every case.
        /// </summary>
        void ITagObserver.OnEventTagInserted(object sender, EventTagInsertedEventArgs e)
        {
            this.items.Remove(this.items.Where(x => x.Item1 == e.ID).FirstOrDefault());

            if (e.EventId == this.eventId)
            {
                this.items.Add(new Tuple<EventTagId, string>(e.ID, e.TagLabel));
            }

            this.lastUsedEventTagId = e.ID;
        }

        /// <summary>
        /// If the deleted tag was the last one inserted, forgetting it makes OnProcessedCmdSequence
        /// fall back to the saved selection.
        /// </summary>
        void ITagObserver.OnEventTagDeleted(object sender, EventTagDeletedEventArgs e)
        {
            this.items.Remove(this.items.Where(x => x.Item1 == e.ID).FirstOrDefault());

            if (this.lastUsedEventTagId != null && this.lastUsedEventTagId == e.ID)
            {
                this.lastUsedEventTagId = null;
            }
        }

        /// <summary>
        /// Runs before a command sequence. It resets the last insert and snapshots the current
        /// selection by ID and by position.
        /// </summary>
        void ITagObserver.OnProcessingCmdSequence(object sender, SolteniaKbManagerEventArgs e)
        {
            this.lastUsedEventTagId = null;
            this.backupEventTagId = CurrentItem?.Item1;
            this.backupEventTagPos = ItemsView.CurrentPosition;
        }

        /// <summary>
        /// If a tag was inserted during the sequence, that tag is selected. Otherwise the saved
        /// selection is kept if its ID is still present. If it was removed, the same position is
        /// clamped to the new last row: with position 3 of 4 rows and that tag deleted, Math.Min(3,
        /// 2) selects row 2. With no rows left, the position becomes -1 and nothing is selected.
        /// </summary>
        void ITagObserver.OnProcessedCmdSequence(object sender, SolteniaKbManagerEventArgs e)
        {
            if (this.lastUsedEventTagId == null)
            {
                // MaintainbackupEventTag

                var backupItem = items.Where(
                    (Tuple<EventTagId, string> item) => item.Item1 == this.backupEventTagId).FirstOrDefault();

                if (backupItem == null)
                {
                    // The item was removed.
                    ItemsView.MoveCurrentToPosition(
                        Math.Min(
                            this.backupEventTagPos,
                            items.Count - 1));
                }
                else
                {
                    // The item is still there.
                    ItemsView.MoveCurrentTo(backupItem);
                }
            }
            else
            {
                ItemsView.MoveCurrentTo(
                    items.Where(
                        (Tuple<EventTagId, string> item) => item.Item1 == this.lastUsedEventTagId).FirstOrDefault());
            }
        }
    }
}
