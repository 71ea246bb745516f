using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Linq;
using SellaTo.Engine;
using SellaTo.Info.Compositions;
using SellaTo.DataTier;
using SellaTo.LogicTier;
using SellaTo.Presenters.Selections;
using SellaTo.Info;
using SellaTo.Info.TypedKeys;
using SellaTo.Info.Data;
using SellaTo.Controllers.Selections;
using SellaTo.Utils;
using AlraVia.GuiTier.Common;


namespace AlraVia.GuiTier.Selections
{
	/// <summary>
	/// Represents a view model for a data grid that allows to view and edit a custom group
	/// of selections.
	/// </summary>
	public sealed class SelectionsDataGridEditPanelViewModel : BaseViewModel, ISelectionObserver, IDisposable
	{
		#region Constructor, destructor
		/// <summary>Specifies the controller.</summary>
		private readonly ISelectionController controller;

		/// <summary>Stores the view model. </summary>
		private readonly ObservableCollection<SelectionRecord> items = new ObservableCollection<SelectionRecord>();


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="controller">The selection controller.</param>
		/// <param name="presenter">The event presenter.</param>
		/// <exception cref="ArgumentNullException">Thrown if any argument is a <see langword="null"/>
		/// reference.</exception>
		public SelectionsDataGridEditPanelViewModel(ISelectionController controller, ISelectionPresenter presenter)
		{
			if (controller == null)
				throw new ArgumentNullException("controller");

			if (presenter == null)
				throw new ArgumentNullException("presenter");

			this.controller = controller;

			// register observers
			ISelectionObserver observer = this;
			// Subscribes this instance to the presenter's insert, delete, update and command
			// sequence notifications. Dispose undoes this by associating null.
			observer.Associate(presenter);

			// The default view is the one a bound grid also uses, so the sort and current item are
			// shared with it. The sort path must match the record's Data.SelectionLabel property.
			ItemsView = CollectionViewSource.GetDefaultView(items);
			ItemsView.SortDescriptions.Add(
				new SortDescription("Data.SelectionLabel",
				ListSortDirection.Ascending));

			ItemsView.CurrentChanged += delegate(object sender, EventArgs e)
			{
				// Keeps CurrentSelectionRecord in step when the user or the view changes the
				// current row. The setter moves the view to the item that is already current,
				// which does not raise CurrentChanged again.
				CurrentSelectionRecord = ItemsView.CurrentItem as SelectionRecord;

				// Both flags depend on the current record and are recomputed only after it has
				// been set.
				UpdateCanDelete();
				UpdateCanEdit();
			};

			UpdateCanAddNew();
		}


		/// <summary>
		/// Destructor.
		/// </summary>
		~SelectionsDataGridEditPanelViewModel()
		{
			// Detaches from the presenter if Dispose was never called.
			Dispose();
		}


		/// <summary>
		/// Disposes the instance.
		/// </summary>
		public void Dispose()
		{
			// Guards against detaching twice when Dispose is called more than once.
			if (!IsDisposed)
			{
				// remove observers
				ISelectionObserver observer = this;
				observer.Associate(null);

				IsDisposed = true;
				// The observer is already detached, so the finalizer has nothing left to do.
				GC.SuppressFinalize(this);
			}
		}


		/// <summary>
		/// Gets a value indicating whether the object has already been disposed.
		/// </summary>
		public bool IsDisposed { get; private set; }
		#endregion Constructor, destructor


		#region Column headers
		/// <summary>Stores <see cref="SelectionLabelColumnHeader"/>. Defaults to "Label".</summary>
		private string selectionLabelColumnHeader = "Label";
		/// <summary>
		/// Gets or sets the header for the SelectionLabel column.
		/// </summary>
		public string SelectionLabelColumnHeader
		{
			get { return selectionLabelColumnHeader; }
			set { SetProperty(ref selectionLabelColumnHeader, value, "SelectionLabelColumnHeader"); }
		}


		/// <summary>
		/// Gets the horizontal spacing between the contents of each column and its borders.
		/// </summary>
		public double ColumnPadding { get; } = 2;


		/// <summary>Stores <see cref="CreationTimeColumnHeader"/>. Defaults to "Created".</summary>
		private string creationTimeColumnHeader = "Created";
		/// <summary>
		/// Gets or sets the header for the SelectionTime column.
		/// </summary>
		public string CreationTimeColumnHeader
		{
			get { return creationTimeColumnHeader; }
			set { SetProperty(ref creationTimeColumnHeader, value, "CreationTimeColumnHeader"); }
		}

		/// <summary>
		/// Gets a literal indicating how long the column in which the time of creationing is
		/// stored should be.
		/// </summary>
		public string CreationTimeReferenceString { get; } = "00-00-0000 00:00:00";


		/// <summary>Stores <see cref="LastModifiedTimeColumnHeader"/>. Defaults to "Last modified".</summary>
		private string lastModifiedTimeColumnHeader = "Last modified";
		/// <summary>
		/// Gets or sets the header for the LastModified column.
		/// </summary>
		public string LastModifiedTimeColumnHeader
		{
			get { return lastModifiedTimeColumnHeader; }
			set { SetProperty(ref lastModifiedTimeColumnHeader, value, "LastModifiedTimeColumnHeader"); }
		}

		/// <summary>
		/// Gets a literal indicating how long the column in which the time of last modification is
		/// stored should be.
		/// </summary>
		public string LastModifiedTimeReferenceString { get; } = "00-00-0000 00:00:00";
		#endregion Column headers


		#region Data presentation
		/// <summary>
		/// Refreshes the data grid view model.
		/// </summary>
		public void Refresh()
		{
			items.Clear();
			foreach (SelectionRecord item in controller.SelectionRecords)
				items.Add(item);

			// Moves to the first row in label order. On an empty list there is no current record,
			// which disables delete and edit.
			ItemsView.MoveCurrentToFirst();
		}


		/// <summary>
		/// Gets a collection view, where ItemsView.CurrentItem is of type <see cref="SelectionRecord"/>
		/// and ItemsView.SortDescriptions[0].PropertyName is set to <c>"Data.SelectionLabel</c>.
		/// </summary>
		public ICollectionView ItemsView { get; }


		/// <summary>
		/// A notification is raised when <see cref="CurrentSelectionRecord"/> is changed.
		/// </summary>
		public event EventHandler CurrentSelectionRecordChanged;


		/// <summary>Stores <see cref="CurrentSelectionRecord"/>.</summary>
		private SelectionRecord currentSelectionRecord;
		/// <summary>
		/// Gets or sets the currently selected item.
		/// </summary>
		public SelectionRecord CurrentSelectionRecord
		{
			get { return currentSelectionRecord; }
			set
			{
				SetProperty(ref currentSelectionRecord, value, "CurrentSelectionRecord", null,
					OnCurrentSelectionRecordChanged);
			}
		}
		/// <summary>
		/// Is called when the value of <see cref="CurrentSelectionRecord"/> is changed.
		/// </summary>
		/// <param name="value">The new value.</param>
		private void OnCurrentSelectionRecordChanged(SelectionRecord value)
		{
			// Moves the view when the property is set from code, so the grid's current row
			// follows.
			ItemsView.MoveCurrentTo(value);
			CurrentSelectionRecordChanged?.Invoke(this, EventArgs.Empty);
		}


		/// <summary>
		/// Sets the current selection item to the specified object if it exists. Otherwise
		/// no change happens.
		/// </summary>
		/// <param name="selectionId">The object identifier.</param>
		/// <returns><c>true</c> if the item was found and set, otherwise <c>false</c>.</returns>
		public bool SetCurrentItemToSelectionId(SelectionId selectionId)
		{
			if (selectionId == null)
				throw new ArgumentNullException("selectionId");

			// Searches only the rows held by this view, so an id not loaded here returns false.
			SelectionRecord record = items
				.Where(delegate(SelectionRecord item) { return (item.Key == selectionId); })
				.FirstOrDefault();
			if (record == null)
				return false;

			CurrentSelectionRecord = record;
			return true;
		}
		#endregion Data presentation

		#region Data modification - add new
		/// <summary>Stores backup copy of <see cref="SelectionId"/> that the last added record has.</summary>
		private SelectionId lastUsedSelectionId;


		/// <summary>Stores <see cref="AddNewBtnToolTip"/>.</summary>
		private string addNewBtnToolTip = "Add new";
		/// <summary>
		/// Gets or sets the tool tip of the Add new button.
		/// </summary>
		public string AddNewBtnToolTip
		{
			get { return addNewBtnToolTip; }
			set { SetProperty(ref addNewBtnToolTip, value, "AddNewBtnToolTip"); }
		}

		/// <summary>Stores <see cref="AddNewWizardBtnToolTip"/>. Defaults to "New selection wizard".</summary>
		private string addNewWizardBtnToolTip = "New selection wizard";
		/// <summary>
		/// Gets or sets the tool tip of the Wizard button.
		/// </summary>
		public string AddNewWizardBtnToolTip
		{
			get { return addNewWizardBtnToolTip; }
			set { SetProperty(ref addNewWizardBtnToolTip, value, "AddNewWizardBtnToolTip"); }
		}


		/// <summary>
		/// Updates <see cref="CanAddNew"/>.
		/// </summary>
		private void UpdateCanAddNew()
		{
			// Adding is never disabled by this view model.
			CanAddNew = true;
		}

		/// <summary>Stores <see cref="CanAddNew"/>.</summary>
		private bool canAddNew;
		/// <summary>
		/// Gets or sets a value indicating whether user actions that add items are allowed, such as
		/// <see cref="TryAddNew"/> and <see cref="TryAddNewWizard"/>.
		/// </summary>
		public bool CanAddNew
		{
			get { return canAddNew; }
			set { SetProperty(ref canAddNew, value, "CanAddNew"); }
		}


		/// <summary>
		/// Tries to add a new selection to the Selection table.
		/// </summary>
		/// <param name="data">The data for the inserted record of the table.</param>
		/// <returns>An <see cref="OperationResult"/> object, which is set to
		/// <see cref="OperationResult.Success"/> on success, otherwise it contains an error
		/// message.</returns>
		public OperationResult TryAddNew(SelectionCoreData data)
		{
			try
			{
				// A null id from the controller is taken to mean the label is already in use.
				if (controller.TryInsertSelection(data) == null)
					return new OperationResult(false, "A selection with this label already exists.");
			}
			catch (SolteniaKbException ex)
			{
				return new OperationResult(false, "The following error occurred when trying to access "
					+ "the Soltenia knowledgebase: "
					+ Environment.NewLine + Environment.NewLine
					+ ex.Message);
			}

			return OperationResult.Success;
		}


		/// <summary>
		/// Tries to add a new selection based on the Selection Wizard to the Selection table.
		/// </summary>
		/// <param name="selectionData">The data for the inserted record of the table.</param>
		/// <param name="wizardParams">The parameters for the selection wizard.</param>
		/// <returns>An <see cref="OperationResult"/> object, which is successful and contains an
		/// informational message on success, otherwise it contains an error message.</returns>
		public OperationResult TryAddNewWizard(SelectionCoreData selectionData,
			SelectionWizardParams wizardParams)
		{
			try
			{
				SelectionId selId = controller.TryInsertSelection(selectionData);
				if (selId == null)
					return new OperationResult(false, "A selection with this label already exists.");

				// get events that fulfill the criterion of the wizard
				IEnumerable<EventId> eventIds = controller.GetFilteredEventIdsFromSelectionWizard(
					wizardParams).ToList();

				// add them
				string result = EventsAddToSelection(selId, eventIds);

				// Reported as success even when the message is empty. That includes a knowledge
				// base error while adding the events, after the selection itself has already been
				// inserted.
				return new OperationResult(true, result);
			}
			catch (SolteniaKbException ex)
			{
				return new OperationResult(false, "The following error occurred when trying to access "
					+ "the Soltenia knowledgebase: "
					+ Environment.NewLine + Environment.NewLine
					+ ex.Message);
			}
		}


		/// <summary>
		/// Tries to add events to a selection.
		/// </summary>
		/// <param name="selectionId">The selection identifier.</param>
		/// <param name="eventIds">The event identifiers.</param>
		/// <returns>An informational message about the result of the operation, or an empty
		/// string.</returns>
		private string EventsAddToSelection(SelectionId selectionId,
			IEnumerable<EventId> eventIds)
		{
			if (selectionId == null)
				throw new ArgumentNullException("selectionId");

			long numberOfInserted;
			try
			{
				numberOfInserted = controller.AddToSelection(selectionId, eventIds);
			}
			catch (SolteniaKbException)
			{
				// A failure while adding events gives no message, not an error.
				return string.Empty;	// as this could confuse the user, we just return an empty
										// message
			}

			long numberOfEntries = eventIds.Count();
			// Events the controller did not insert are taken as already included. For example, 10
			// events with 7 inserted give "Only 7 of 10 entries have been added..." followed by
			// "The remaining 3 entries were already included." An empty event list or a full
			// insert gives 0 here and an empty message.
			long numberOfNotInserted = numberOfEntries - numberOfInserted;


			string result = string.Empty;
			if (numberOfNotInserted > 0)
			{
				if (numberOfInserted == 0)
				{
					if (numberOfEntries == 1)
						result = "The entry has not been added to the selection.\nIt was already included.";
					else
						result = "No entries have been added to the selection.\nThey were all already included.";
				}
				else
				{
					// For example, 1 inserted of 4 gives "Only one of 4 entries..." followed by
					// "The remaining 3 entries were already included."
					if (numberOfInserted == 1)
						result = string.Format("Only one of {0:d} entries has been added to the selection.\n",
							numberOfEntries);
					else
						result = string.Format("Only {0:d} of {1:d} entries have been added to the selection.\n",
							numberOfInserted, numberOfEntries);

					if (numberOfNotInserted == 1)
						result += "The remaining entry was already included.";
					else
						result += string.Format("The remaining {0:d} entries were already included.",
							numberOfNotInserted);
				}
			}

			return result;
		}
		#endregion Data modification - add new


		#region Data modification - delete
		/// <summary>Stores <see cref="DeleteBtnToolTip"/>. Defaults to "Delete".</summary>
		private string deleteBtnToolTip = "Delete";
		/// <summary>
		/// Gets or sets the tool tip of the Delete button.
		/// </summary>
		public string DeleteBtnToolTip
		{
			get { return deleteBtnToolTip; }
			set { SetProperty(ref deleteBtnToolTip, value, "DeleteBtnToolTip"); }
		}


		/// <summary>
		/// Updates <see cref="CanDelete"/>.
		/// </summary>
		private void UpdateCanDelete()
		{
			// Deleting needs a current record.
			CanDelete = (CurrentSelectionRecord != null);
		}

		/// <summary>Stores <see cref="CanDelete"/>. Defaults to <c>false</c>.</summary>
		private bool canDelete = false;
		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="Delete"/> action is allowed.
		/// </summary>
		public bool CanDelete
		{
			get { return canDelete; }
			set { SetProperty(ref canDelete, value, "CanDelete"); }
		}


		/// <summary>
		/// Deletes the selected selection. This triggers <see cref="ISelectionObserver.OnSelectionDeleted"/>.
		/// </summary>
		/// <exception cref="InvalidOperationException">Thrown if no selection is selected.</exception>
		public void Delete()
		{
			/* Implementation note: there is no infrastructure to check whether the deletion was
			 *						successfull, but this was not considered necessary, since
			 *						the action is triggered by a button that is only active if there
			 *						is a selected selection. */

			if (CurrentSelectionRecord == null)
				throw new InvalidOperationException("No selection selected.");

			// Only asks the controller to delete. The row leaves items when the OnSelectionDeleted
			// notification arrives.
			controller.DeleteSelection(CurrentSelectionRecord.Key);
		}
		#endregion Data modification - delete


		#region Security prompts
		/// <summary>
		/// Creates a new view model for a delete security prompt. Returns <c>null</c> if no
		/// security prompt should be displayed.
		/// </summary>
		/// <returns>The security prompt or <c>null</c>.</returns>
		public MessageBoxSimpleViewModel NewDeleteSecurityPromptViewModel()
		{
			string prompt = DeleteSecurityPromptMsg;
			// An empty or whitespace message means no prompt should be shown.
			if (string.IsNullOrWhiteSpace(prompt))
				return null;

			return new MessageBoxSimpleViewModel(prompt, "Security prompt",
				MessageBoxButton.OKCancel, MessageBoxImage.None);
		}


		/// <summary>
		/// Gets a security prompt message for the current selection selected. Returns an empty
		/// string if no security prompt is needed.
		/// </summary>
		/// <exception cref="InvalidOperationException">Thrown if no selection is selected.</exception>
		private string DeleteSecurityPromptMsg
		{
			get
			{
				if (CurrentSelectionRecord == null)
					throw new InvalidOperationException("No selection selected.");

				// The message is built from independent parts, and an empty result means delete
				// without asking.
				string msg = "";

				// check if the is a chronology column that contains this selection
				bool hasChronologyColumn = controller.ExistsChronologyColumnWithSelectionId(
					CurrentSelectionRecord.Key);
				// This warning is added whenever such a column exists, regardless of the user
				// settings.
				if (hasChronologyColumn)
				{
					msg += "The selection is contained in at least one chronology column. If you delete the selection "
						+ "all columns that refer to it will be automatically deleted, too.\n\n";
				}

				// check if there are entries that contain it
				bool hasEntries = SellaTo.Settings.UserData.SecurityPromptDeleteSelectionWhenNotEmpty
					&& controller.ExistsSelectionEntryBySelectionId(CurrentSelectionRecord.Key);
				// The entry check runs only when the user setting asks for it, and the && skips
				// the knowledge base query otherwise.
				if (hasEntries)
					msg += "The selection contains at least one event.\n\n";

				// prompt if anything was written above
				if (msg != "" || SellaTo.Settings.UserData.SecurityPromptDeleteSelectionAlways)
					msg += "Do you really want to delete the selected selection?";

				return msg;
			}
		}
		#endregion Security prompts


		#region Data modification - edit
		/// <summary>Stores <see cref="EditBtnToolTip"/>. Defaults to "Edit".</summary>
		private string editBtnToolTip = "Edit";
		/// <summary>
		/// Gets or sets the tool tip of the Edit button.
		/// </summary>
		public string EditBtnToolTip
		{
			get { return editBtnToolTip; }
			set { SetProperty(ref editBtnToolTip, value, "EditBtnToolTip"); }
		}


		/// <summary>
		/// Updates <see cref="CanEdit"/>.
		/// </summary>
		private void UpdateCanEdit()
		{
			// Editing needs a current record.
			CanEdit = (CurrentSelectionRecord != null);
		}

		/// <summary>Stores <see cref="CanEdit"/> Defaults to <c>false</c>.</summary>
		private bool canEdit = false;
		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="TryUpdate"/> action is allowed.
		/// </summary>
		public bool CanEdit
		{
			get { return canEdit; }
			set { SetProperty(ref canEdit, value, "CanEdit"); }
		}


		/// <summary>
		/// Tries to update the current Selection item to a new Selection record.
		/// </summary>
		/// <param name="rec">The new record.</param>
		/// <returns>An <see cref="OperationResult"/> object, which is set to
		/// <see cref="OperationResult.Success"/> on success, otherwise it contains an error
		/// message.</returns>
		public OperationResult TryUpdate(SelectionCoreRecord rec)
		{
			// A false result is taken to mean another selection already uses the label.
			if (!controller.TryUpdateSelection(rec))
			{
				return new OperationResult(false, "Another selection with this label already exists.");
			}
			else
			{
				return OperationResult.Success;
			}
		}
		#endregion Data modification - edit


		#region Cmd helpers
		/// <summary>Stores a backup copy of the SelectionId the selectedItem had.</summary>
		private SelectionId backupSelectionId;
		/// <summary>Stores a backup copy which position the selectedItem had.</summary>
		private int backupSelectionPos;


		/// <summary>
		/// Removes an item from the list of items.
		/// </summary>
		/// <param name="item">The item to be removed.</param>
		/// <returns><c>true</c> if the item is successfully removed; otherwise, <c>false</c>. Not even
		/// then item was not in the datagridview it returns also <c>false</c>.</returns>
		private bool TryRemoveItem(SelectionRecord item)
		{
			if (item == null)
				return false;

			if (items.Remove(item))
			{
				// Forget the last inserted id if that record is removed again in the same
				// sequence. Otherwise OnProcessedCmdSequence would look it up, find nothing and
				// move the view to null.
				if (	lastUsedSelectionId != null
					&& 	lastUsedSelectionId == item.Key)
				{
					lastUsedSelectionId = null;
				}

				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion Cmd helpers


		#region ISelectionObserver members
		/// <summary>
		/// Gets or sets the event presenter.
		/// </summary>
		ISelectionPresenter ISelectionObserver.Presenter { get; set; }


		/// <summary>
		/// This method is called when a <see cref="SelectionRecord"/> is inserted.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event data.</param>
		void ISelectionObserver.OnSelectionInserted(object sender, SelectionInsertedArgs e)
		{
			// Drops any row with the same key before adding, so a repeated insert notification
			// never leaves two rows for one selection. The view's label sort places the added row,
			// not its position in items.
			SelectionRecord selectionItem = items.Where(delegate(SelectionRecord x) { return (x.Key == e.ID); }).FirstOrDefault();
			if (selectionItem != null)
				items.Remove(selectionItem);
			items.Add(e.Record);

			// needed for backup
			lastUsedSelectionId = e.ID;
		}


		/// <summary>
		/// This method is called when a <see cref="SelectionRecord"/> is deleted.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event data.</param>
		void ISelectionObserver.OnSelectionDeleted(object sender, SelectionDeletedArgs e)
		{
			// If no row has this key, FirstOrDefault yields null and TryRemoveItem does nothing.
			TryRemoveItem(items.Where(delegate(SelectionRecord x) { return (x.Key == e.ID); }).FirstOrDefault());
		}


		/// <summary>
		/// This method is called when a <see cref="SelectionRecord"/> is updated.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event data.</param>
		void ISelectionObserver.OnSelectionUpdated(object sender, SelectionUpdatedArgs e)
		{
			SelectionRecord oldRecord = items.Where(delegate(SelectionRecord x) { return (x.Key == e.ID); }).FirstOrDefault();
			if (oldRecord == null)
				return;

			// Builds a new record that keeps the old key and takes the label and times from the
			// notification. It is then swapped in by remove and add, so the sorted view places the
			// row again under its possibly changed label.
			SelectionRecord newRecord = new SelectionRecord(oldRecord.Key, new SelectionData(
				e.Record.Data.SelectionLabel, e.Record.Data.CreationTime, e.Record.Data.LastModifiedTime));

			items.Remove(oldRecord);
			items.Add(newRecord);
		}


		/// <summary>
		/// This method is called before a sequence of commands is executed. See
		/// <see cref="ISolteniaKbManager"/> for more details.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event data.</param>
		void ISelectionObserver.OnProcessingCmdSequence(object sender, SolteniaKbManagerEventArgs e)
		{
			// Cleared here so that only inserts made during this sequence decide which row becomes
			// current afterwards.
			lastUsedSelectionId = null;

			// Snapshot taken before the commands change the items, so the current row can be
			// restored in OnProcessedCmdSequence.
			backupSelectionId = CurrentSelectionRecord?.Key;
			backupSelectionPos = ItemsView.CurrentPosition;
		}


		/// <summary>
		/// This method is called after a sequence of commands have been executed. See
		/// <see cref="ISolteniaKbManager"/> for more details.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event data.</param>
		void ISelectionObserver.OnProcessedCmdSequence(object sender, SolteniaKbManagerEventArgs e)
		{
			// Restores the current row after a command sequence. lastUsedSelectionId is cleared
			// when the sequence starts and set by each insert notification, so a non-null value
			// means a record was inserted during this sequence and becomes current. Otherwise the
			// row that was current before the sequence is kept if it still exists.
			if (lastUsedSelectionId == null)
			{
				/* This can happen if the database has been updated, but none of the inserted
				 * records is included in this view. */
				if (	items
					.Where(delegate(SelectionRecord item) { return (item.Key == backupSelectionId); })
					.FirstOrDefault() == null)
				{
					// The backed-up row is gone, so the same position is used, clamped to the last
					// row. For example, position 5 with 3 rows left moves to position 2. With no
					// rows left, Count - 1 is -1, which puts the view before the first item and
					// leaves no current record.
					ItemsView.MoveCurrentToPosition(Math.Min(backupSelectionPos,
						items.Count - 1));
				}
				else
				{
					ItemsView.MoveCurrentTo(items
						.Where(delegate(SelectionRecord item) { return (item.Key == backupSelectionId); })
						.FirstOrDefault());
				}
			}
			else
			{
				ItemsView.MoveCurrentTo(items
					.Where(delegate(SelectionRecord item) { return (item.Key == lastUsedSelectionId); })
					.FirstOrDefault());
			}
		}
		#endregion ISelectionObserver members
	}
}
