/*
 * Hosts a WPF events panel inside an ElementHost under a WinForms menu, chronology toolbar and
 * status bar, and drives a SolteniaEngine. The constructor wires the panel's view model to the
 * controller and engine, gives the panel the prompt delegates it calls, binds the chronology
 * combos to engine binding sources and subscribes to engine events. OnActiveKbChanged refreshes
 * title, status and view after each knowledge-base switch. Menu items reach engine methods through
 * Command, and errors go to HandleException. OnLoad restores and OnFormClosing saves the layout
 * before closing every open knowledge base.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using AlbeRix.GuiTier.UserCtrls;
using AlraVia.GuiTier.AppInfo;
using AlraVia.GuiTier.Chronologies;
using AlraVia.GuiTier.Common;
using AlraVia.GuiTier.Events;
using AlraVia.GuiTier.LicenseAdmin;
using AlraVia.GuiTier.Promotion;
using AlraVia.GuiTier.Services;
using AlraVia.GuiTier.Settings;
using SellaTo.Auth;
using SellaTo.Engine;
using SellaTo.Info.Data;
using SellaTo.LogicTier;
using SellaTo.Output;
using SellaTo.Settings;
using SellaTo.Utils;
using WpfMessageBoxResult = System.Windows.MessageBoxResult;
using WpfWindow = System.Windows.Window;

namespace AlbeRix.GuiTier
{
    /// <summary>
    /// The main window: a menu bar over the events panel of the active knowledge base.
    /// </summary>
    public class MainFrm : Form, IMessageBoxService, IExceptionHandler
    {
        /// <summary>
        /// Shared with the controller and passed several times to the view model's constructor.
        /// </summary>
        private readonly SolteniaEngine engine;
        private readonly MainFrmController controller;
        private readonly EventsDataPanel eventsDataPanel;
        private EventsDataPanelViewModel eventsDataPanelViewModel;

        private ElementHost elementHost;
        private ToolStripMenuItem switchKbMenuItem;
        private ToolStripMenuItem undoMenuItem;
        private ToolStripMenuItem redoMenuItem;
        private ToolStripComboBox chronologyComboBox;
        private ToolStripComboBox chronologyColumnComboBox;
        private ToolStripStatusLabel kbStatusLabel;

        public MainFrm(SolteniaEngine engine)
        {
            this.engine = engine ?? throw new ArgumentNullException(nameof(engine));
            this.controller = new MainFrmController(engine, this);
            // Created before InitializeComponent, which makes it the ElementHost's child.
            this.eventsDataPanel = new EventsDataPanel();

            this.InitializeComponent();

            this.eventsDataPanelViewModel = new EventsDataPanelViewModel(this.controller, this.controller, engine, this.controller, engine, engine, engine, engine, engine, engine);
            // Lets the controller move the panel to an event inside the current selection.
            this.controller.JumpToEventInSelection = this.eventsDataPanelViewModel.TryJumpToEventInSelection;
            this.eventsDataPanel.ViewModel = this.eventsDataPanelViewModel;
            this.eventsDataPanel.MessageBoxService = this;
            this.eventsDataPanel.PromptForNewEvent = this.PromptForNewEvent;
            // A null label tells PromptForSelectionLabel to ask for a new selection rather than a
            // rename.
            this.eventsDataPanel.PromptForNewSelection = () => this.PromptForSelectionLabel(null);
            this.eventsDataPanel.PromptForUpdatedSelection = this.PromptForSelectionLabel;
            this.eventsDataPanel.PromptForNewSelectionWizard = this.PromptForNewSelectionWizard;
            this.eventsDataPanel.EditEventCommand += (s, e) => this.controller.EditEvent(new SellaTo.Info.TypedKeys.EventId(e.Value));

            // The combos bind to the engine's binding sources, so their lists and current item
            // follow the engine; DisplayMember names the field shown.
            this.chronologyComboBox.ComboBox.DataSource = engine.ChronologyBS;
            this.chronologyComboBox.ComboBox.DisplayMember = "label";
            this.chronologyColumnComboBox.ComboBox.DataSource = engine.ChronologyColumnBS;
            this.chronologyColumnComboBox.ComboBox.DisplayMember = "headline";

            // Before a switch, the view selected in the panel is stored in the engine as its
            // primary event view, unless no knowledge base is active (empty filename);
            // OnActiveKbChanged reads it back after the switch.
            engine.ActiveKbChanging += (s, e) => { if (engine.ActiveKbFilename != "") engine.SetPrimaryEventView(this.eventsDataPanelViewModel.SelectedEventView); };
            engine.ActiveKbChanged += (s, e) => this.OnActiveKbChanged();
            engine.ProcessedCmdSequence += (s, e) => this.UpdateUndoRedoMenuItems();
            // The HTML dialog is shown modally and disposed when it closes.
            engine.GenerateHtmlRequest += (s, e) => { using (var dlg = new HtmlGeneratorDlg(e.HtmlOutputModel)) dlg.ShowDialog(this); };
            engine.GeneratePdfRequest += (s, e) => this.ShowPdfGeneratorDlg(e.PdfOutputModel);
            // Brings title, status bar, panel and undo menu in line with the engine's state at
            // start, even with no knowledge base open.
            this.OnActiveKbChanged();
        }

        #region Knowledge bases
        /// <summary>
        /// Opens a knowledge base and makes it the active one; failures are shown to the user.
        /// </summary>
        public void OpenKb(string filename)
        {
            // Made absolute so that KbIsOpen, ActivateKb and the checked entry in the switch menu
            // compare the same form of the name.
            filename = Path.GetFullPath(filename);
            try
            {
                // An open file is only activated; otherwise KbOpen must return true, and a false
                // return ends here without activating or remembering the folder.
                if (!this.engine.KbIsOpen(filename) && !this.engine.KbOpen(filename))
                {
                    return;
                }
                this.engine.ActivateKb(filename);
                UserData.LastKnowledgebaseFolder = Path.GetDirectoryName(filename);
            }
            catch (Exception ex) when (ex is SolteniaLicenseException || ex is NotSupportedException || ex is SolteniaKbException || ex is System.Data.Common.DbException)
            {
                this.HandleException(ex);
            }
        }

        private void NewKb()
        {
            using (var dlg = new SaveFileDialog { Filter = KbFileFilter, InitialDirectory = UserData.LastKnowledgebaseFolder })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                var languageDlg = new LanguageDlg { Title = "Language of the Knowledge Base", SelectedLanguage = UserData.AppDefaultLanguage };
                if (this.ShowWpfDialog(languageDlg) != true)
                {
                    return;
                }
                // Closes the chosen file if it is open, before KbNew creates a knowledge base
                // under that name.
                this.engine.KbClose(dlg.FileName);
                if (this.engine.KbNew(languageDlg.SelectedLanguage, dlg.FileName, true))
                {
                    // Activation and the remembered folder go through OpenKb.
                    this.OpenKb(dlg.FileName);
                }
            }
        }

        private void OpenKb()
        {
            using (var dlg = new OpenFileDialog { Filter = KbFileFilter, InitialDirectory = UserData.LastKnowledgebaseFolder })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.OpenKb(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// A WinForms filter of a description and a pattern separated by '|', both built from the
        /// engine's extension.
        /// </summary>
        private static string KbFileFilter =>
            $"Knowledge bases (*.{SolteniaEngine.KnowledgebaseFileExtension})|*.{SolteniaEngine.KnowledgebaseFileExtension}";

        private void ChangeKbLanguage()
        {
            // Falls back to the app default when the engine reports no language.
            var languageDlg = new LanguageDlg { Title = "Language of the Knowledge Base", SelectedLanguage = this.engine.ActiveKbLanguage ?? UserData.AppDefaultLanguage };
            if (this.ShowWpfDialog(languageDlg) == true)
            {
                this.engine.UpdateActiveKbLanguage(languageDlg.SelectedLanguage);
                // The panel is refreshed once the engine holds the new language.
                this.eventsDataPanelViewModel.Refresh();
            }
        }

        private void OnActiveKbChanged()
        {
            var active = this.engine.ActiveKbFilename;
            // The title is the product name alone while no knowledge base is active, else the file
            // name without folder, a dash and the product name.
            this.Text = active == "" ? Application.ProductName : $"{Path.GetFileName(active)} - {Application.ProductName}";
            this.kbStatusLabel.Text = active;
            // The events panel is disabled while no knowledge base is active.
            this.elementHost.Enabled = active != "";
            this.eventsDataPanelViewModel.Refresh();
            // Restores the view stored by the ActiveKbChanging handler, after the panel has been
            // refreshed.
            if (this.engine.PrimaryEventView.HasValue)
            {
                this.eventsDataPanelViewModel.SelectedEventView = this.engine.PrimaryEventView.Value;
            }
            this.UpdateUndoRedoMenuItems();
        }
        #endregion

        #region Events and selections
        private EventData PromptForNewEvent()
        {
            // A null event makes the dialog start a new one in the knowledge base's language, or
            // the app default when there is none.
            using (var dlg = new EventEditDlg(null, this.engine.ActiveKbLanguage ?? UserData.AppDefaultLanguage, this.engine.Licenseplan, this.engine))
            {
                // Returns null when the dialog ends with anything but OK.
                return dlg.ShowDialog(this) == DialogResult.OK ? dlg.EventData : null;
            }
        }

        private SelectionCoreData PromptForSelectionLabel(string currentLabel)
        {
            // DynamicInputBox.Show returns the trimmed label, or null on Cancel, which is passed
            // on as null.
            var label = DynamicInputBox.Show(this, currentLabel == null ? "New Selection" : "Rename Selection", "Label of the selection:", currentLabel);
            return label == null ? null : new SelectionCoreData(label);
        }

        private (SelectionCoreData, SelectionWizardParams) PromptForNewSelectionWizard()
        {
            // Not disposed here: Params reads the dialog's tag list lazily, after this returns.
            var dlg = new SelectionWizardDlg(this.engine);
            // Returns a pair of nulls when the wizard is not confirmed.
            return dlg.ShowDialog(this) == DialogResult.OK ? (new SelectionCoreData(dlg.SelectionLabel), dlg.Params) : (null, null);
        }
        #endregion

        #region Chronologies and publication
        private void NewChronology()
        {
            var dlg = new ChronologyEditDlg(this.engine.ActiveKbLanguage ?? UserData.AppDefaultLanguage, "", "") { Title = "New Chronology" };
            if (this.ShowWpfDialog(dlg) != true)
            {
                return;
            }
            var data = dlg.ChronologyData;
            // The duplicate check runs after the dialog has closed; on a clash the user is told
            // and nothing is inserted.
            if (this.engine.FindChronologyIdByLabel(data.ChronologyLabel) != null)
            {
                MessageBox.Show(this, "Another chronology with this label already exists.", dlg.Title);
                return;
            }
            this.engine.InsertChronology(data);
        }

        private void EditChronology()
        {
            var dlg = new ChronologyEditDlg(this.engine.GetActiveChronologyLanguage() ?? UserData.AppDefaultLanguage,
                this.engine.GetActiveChronologyLabel(), this.engine.GetActiveChronologyHeadline()) { Title = "Edit Chronology" };
            if (this.ShowWpfDialog(dlg) == true)
            {
                this.engine.UpdateActiveChronology(dlg.ChronologyData);
            }
        }

        private void DeleteChronology()
        {
            // Asks when the always setting is on, or when the not-empty setting is on and the
            // chronology has a column; with always off, not-empty on and no columns it deletes at
            // once.
            var prompt = UserData.SecurityPromptDeleteChronologyAlways
                || (UserData.SecurityPromptDeleteChronologyWhenNotEmpty && this.engine.ExistsChronologyColumnInActiveChronology());
            if (!prompt || this.AskYesNo($"Delete the chronology \"{this.engine.GetActiveChronologyLabel()}\"?", "Delete Chronology"))
            {
                this.engine.DeleteActiveChronology();
            }
        }

        private void AddChronologyColumn()
        {
            var dlg = new ChronologyColumnEditDlg(this.engine.Selections, ChronologyColumnData.Default) { Title = "New Column" };
            if (this.ShowWpfDialog(dlg) == true)
            {
                this.engine.InsertChronologyColumn(this.engine.ActiveChronologyId, dlg.ChronologyColumnData);
            }
        }

        private void EditChronologyColumn()
        {
            // Value assumes an active column; the menu enables this item only while one is active.
            var dlg = new ChronologyColumnEditDlg(this.engine.Selections, this.engine.GetActiveChronologyColumnData().Value) { Title = "Edit Column" };
            if (this.ShowWpfDialog(dlg) == true)
            {
                this.engine.UpdateActiveChronologyColumn(dlg.ChronologyColumnData);
            }
        }

        private void RemoveChronologyColumn()
        {
            // With the prompt setting off the column is removed without asking.
            if (!UserData.SecurityPromptRemoveColumnFromChronology || this.AskYesNo("Remove the column from the chronology?", "Remove Column"))
            {
                this.engine.DeleteActiveChronologyColumn();
            }
        }

        /// <summary>
        /// The active chronology is published if the edition allows its number of columns.
        /// </summary>
        private void Publish(Func<int?> columnLimit, Func<ChronologyOutline, Form> publicationDlg)
        {
            var outline = this.engine.GetActiveChronologyOutline();
            if (outline == null)
            {
                MessageBox.Show(this, "Choose a chronology to publish first.", "Publish");
                return;
            }
            var columnCount = outline.Columns.Count();
            var limit = columnLimit();
            // Zero columns is checked first, so an empty chronology never reaches the edition
            // check.
            if (columnCount == 0)
            {
                MessageBox.Show(this, "Add a column to the chronology first.", "Publish");
                return;
            }
            // A null limit means none: a lifted comparison with null is false, so 5 columns
            // against null pass.
            if (columnCount > limit)
            {
                this.OfferEditionComparisonChart($"Your edition publishes chronologies of at most {limit} columns.");
                return;
            }
            // The dialog is built only after both checks pass and is disposed when it closes.
            using (var dlg = publicationDlg(outline))
            {
                dlg.ShowDialog(this);
            }
        }

        private void ShowPdfGeneratorDlg(SellaTo.Output.Pdf.PdfOutputModel model)
        {
            PdfGeneratorDlg dlg;
            try
            {
                // An InvalidOperationException from the constructor is shown with a pointer to the
                // lualatex setting, and no dialog opens.
                dlg = new PdfGeneratorDlg(model);
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(this, ex.Message + Environment.NewLine + Environment.NewLine + "Set the path of lualatex under Extras > Settings > Tools.", "Publish PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            using (dlg)
            {
                dlg.ShowDialog(this);
            }
        }
        #endregion

        #region Settings, licences and help
        private void ShowSettings()
        {
            var dlg = new SettingsDlg(true);
            // Loaded from UserData before showing; on OK written back, saved and the panel
            // refreshed.
            dlg.AssignFromUserData();
            if (this.ShowWpfDialog(dlg) == true)
            {
                dlg.AssignToUserData();
                UserData.SaveSettings();
                this.eventsDataPanelViewModel.Refresh();
            }
        }

        private void ShowLicenseKeyAdministration()
        {
            this.ShowWpfDialog(new LicenseKeyAdminDlg());
            // Runs whatever the dialog returned, so the engine then holds the plan of the keys now
            // stored.
            this.engine.Licenseplan = GetBestLicenseplan();
        }

        /// <summary>
        /// The plan of the best licence keys stored on this machine.
        /// </summary>
        public static Licenseplan GetBestLicenseplan()
        {
            // A fresh administrator loads the stored keys on each call.
            var licenseAdministrator = new LicenseAdministrator();
            licenseAdministrator.LoadLicenses();
            return licenseAdministrator.GetBestLicenseplan();
        }

        private void OfferEditionComparisonChart(string text)
        {
            if (this.AskYesNo(text + Environment.NewLine + Environment.NewLine + "Compare the editions?", "Edition"))
            {
                this.ShowWpfDialog(new EditionComparisonChartDlg());
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Shows a WPF dialog owned by this window.
        /// </summary>
        private bool? ShowWpfDialog(WpfWindow dlg)
        {
            // Makes this form the Win32 owner of the WPF window, so it stays above the main
            // window; ShowDialog gives true, false or null.
            new WindowInteropHelper(dlg).Owner = this.Handle;
            return dlg.ShowDialog();
        }

        private bool AskYesNo(string text, string caption)
        {
            return MessageBox.Show(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void UpdateUndoRedoMenuItems()
        {
            this.undoMenuItem.Enabled = this.engine.ActiveKbCanUndo;
            // The text names the command to undo, '&Undo' followed by the engine's label; '&'
            // marks the access key.
            this.undoMenuItem.Text = this.engine.ActiveKbCanUndo ? $"&Undo {this.engine.ActiveKbUndoLabel}" : "&Undo";
            this.redoMenuItem.Enabled = this.engine.ActiveKbCanRedo;
            this.redoMenuItem.Text = this.engine.ActiveKbCanRedo ? $"&Redo {this.engine.ActiveKbRedoLabel}" : "&Redo";
        }

        /// <summary>
        /// A menu item's handler for a command; what it throws reaches HandleException through
        /// Application.ThreadException.
        /// </summary>
        private EventHandler Command(Action action)
        {
            return (s, e) => action();
        }
        #endregion

        #region IMessageBoxService and IExceptionHandler
        public void ShowMessage(string msg)
        {
            MessageBox.Show(this, msg, Application.ProductName);
        }

        public WpfMessageBoxResult ShowMessage(MessageBoxSimpleViewModel vm)
        {
            // The WPF enum values are converted by number into the WinForms ones, and the WinForms
            // result back the same way.
            return (WpfMessageBoxResult)MessageBox.Show(this, vm.MessageBoxText, vm.Caption, (MessageBoxButtons)vm.Button, (MessageBoxIcon)vm.Icon);
        }

        public WpfMessageBoxResult ShowMessage(MessageBoxFullViewModel vm)
        {
            // The buttons in the order they are shown, to find the default one.
            var shown = vm.Button == System.Windows.MessageBoxButton.OK ? new[] { WpfMessageBoxResult.OK }
                : vm.Button == System.Windows.MessageBoxButton.OKCancel ? new[] { WpfMessageBoxResult.OK, WpfMessageBoxResult.Cancel }
                : new[] { WpfMessageBoxResult.Yes, WpfMessageBoxResult.No, WpfMessageBoxResult.Cancel };
            // The index of the default result times Button2's value gives the default button:
            // index 0 is Button1 (0), 1 is Button2 (256), 2 is Button3 (512). For Yes, No and
            // Cancel with default No, the index is 1 and No gets focus; a result not shown gives
            // -1, raised to 0.
            var defaultButton = (MessageBoxDefaultButton)(Math.Max(0, Array.IndexOf(shown, vm.DefaultResult)) * (int)MessageBoxDefaultButton.Button2);
            return (WpfMessageBoxResult)MessageBox.Show(this, vm.MessageBoxText, vm.Caption, (MessageBoxButtons)vm.Button, (MessageBoxIcon)vm.Icon, defaultButton, (MessageBoxOptions)vm.Options);
        }

        /// <summary>
        /// Shows the error; where the edition refuses an action, the comparison of the editions is
        /// offered.
        /// </summary>
        public void HandleException(Exception ex)
        {
            // GetBaseException finds the innermost exception, so a licence refusal wrapped in
            // other exceptions still leads to the edition offer.
            if (ex.GetBaseException() is SolteniaLicenseException)
            {
                this.OfferEditionComparisonChart($"Your edition does not allow this. The Basic edition holds at most {LicenseAdministrator.EventLimitForLicenseplanBasic} events in a knowledge base.");
                return;
            }
            MessageBox.Show(this, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region Layout
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var layout = UserData.LoadMainFormLayout();
            // Saved bounds are used only if the size is positive and the rectangle meets some
            // screen's working area; otherwise the default start position stays.
            if (layout.Size.Width > 0 && layout.Size.Height > 0 && Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(new Rectangle(layout.Location, layout.Size))))
            {
                // Manual keeps Windows from placing the form over the restored bounds.
                this.StartPosition = FormStartPosition.Manual;
                this.Bounds = new Rectangle(layout.Location, layout.Size);
            }
            if (layout.Maximized)
            {
                // Set after Bounds, so the restored rectangle is where the window returns when
                // un-maximized.
                this.WindowState = FormWindowState.Maximized;
            }
            this.controller.JumpToSelectionAfterEventInsertion = layout.JumpToSelectionAfterEventInsertion;
            // Hands each saved row height, column width and tab index to the panel; OnFormClosing
            // reads the same properties back.
            var p = this.eventsDataPanel;
            p.EventTablesRowDefHeight = layout.EventTablesRowDefHeight;
            p.EventDetailsRowDefHeight = layout.EventDetailsRowDefHeight;
            p.AllEventsDateColumnWidth = layout.AllEventsDateColumnWidth;
            p.AllEventsEventLabelColumnWidth = layout.AllEventsEventLabelColumnWidth;
            p.AllEventsEventLanguageColumnWidth = layout.AllEventsEventLanguageColumnWidth;
            p.FilteredEventsDateColumnWidth = layout.FilteredEventsDateColumnWidth;
            p.FilteredEventsEventLabelColumnWidth = layout.FilteredEventsEventLabelColumnWidth;
            p.FilteredEventsEventLanguageColumnWidth = layout.FilteredEventsEventLanguageColumnWidth;
            p.SelectionsTablePanelDefWidth = layout.SelectionsTablePanelDefWidth;
            p.SelectionEntriesTablePanelDefWidth = layout.SelectionEntriesTablePanelDefWidth;
            p.SelectionEntriesDateColumnWidth = layout.SelectionEntriesDateColumnWidth;
            p.SelectionEntriesEventLabelColumnWidth = layout.SelectionEntriesEventLabelColumnWidth;
            p.SelectionEntriesEventLanguageColumnWidth = layout.SelectionEntriesEventLanguageColumnWidth;
            p.DescriptionColumnDefWidth = layout.EventDetailDescriptionColumnDefWidth;
            p.NoteColumnDefWidth = layout.EventDetailNoteColumnDefWidth;
            p.TagsAndGuidsColumnDefWidth = layout.EventDetailTagsAndGuidsColumnDefWidth;
            p.EventFinderColumnDefWidth = layout.EventDetailEventFinderColumnDefWidth;
            p.EventLabelDataRowDefHeight = layout.EventDetailEventLabelDataRowDefHeight;
            p.MiscDataRowDefHeight = layout.EventDetailMiscDataRowDefHeight;
            p.TabControlSelectedIndex = layout.EventDetailTabControlSelectedIndex;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            var p = this.eventsDataPanel;
            // While maximized or minimized, RestoreBounds holds the normal size and place, so the
            // saved layout is never the maximized frame.
            var bounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            UserData.SaveMainFormLayout(new MainFrmSettings(
                bounds.Location,
                bounds.Size,
                this.WindowState == FormWindowState.Maximized,
                this.controller.JumpToSelectionAfterEventInsertion,
                p.EventTablesRowDefHeight,
                p.EventDetailsRowDefHeight,
                p.AllEventsDateColumnWidth,
                p.AllEventsEventLabelColumnWidth,
                p.AllEventsEventLanguageColumnWidth,
                p.FilteredEventsDateColumnWidth,
                p.FilteredEventsEventLabelColumnWidth,
                p.FilteredEventsEventLanguageColumnWidth,
                p.SelectionsTablePanelDefWidth,
                p.SelectionEntriesTablePanelDefWidth,
                p.SelectionEntriesDateColumnWidth,
                p.SelectionEntriesEventLabelColumnWidth,
                p.SelectionEntriesEventLanguageColumnWidth,
                p.DescriptionColumnDefWidth,
                p.NoteColumnDefWidth,
                p.TagsAndGuidsColumnDefWidth,
                p.EventFinderColumnDefWidth,
                p.EventLabelDataRowDefHeight,
                p.MiscDataRowDefHeight,
                p.TabControlSelectedIndex));
            UserData.SaveSettings();
            // A copy is iterated, so KbClose may change the engine's list without breaking the
            // loop.
            foreach (var filename in this.engine.KbFilenames.ToList())
            {
                this.engine.KbClose(filename);
            }
            // Disposed only after every knowledge base is closed.
            this.eventsDataPanelViewModel.Dispose();
        }
        #endregion

        #region Infrastructure
        /// <summary>
        /// DropDownOpening handlers enable items by index: File items 3 to 6 are Close, Language, a
        /// separator and Publish; Chronology items 0 to 8 are New, Edit, Delete, a separator at 3
        /// left alone, Add, Edit and Remove Column, Move Up and Move Down, so adding an item shifts
        /// them. The switch submenu is rebuilt on each opening with the active file checked. The
        /// Fill host goes in first, so the status strip docks at the bottom, the menu on top and
        /// the toolbar below it.
        /// </summary>
        private void InitializeComponent()
        {
            var menuStrip = new MenuStrip();
            var fileMenu = new ToolStripMenuItem("&File");
            this.switchKbMenuItem = new ToolStripMenuItem("S&witch Knowledge Base");
            var publishMenu = new ToolStripMenuItem("&Publish");
            publishMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("&HTML...", null, this.Command(() => this.Publish(() => this.engine.HtmlOutputColumnLimit, o => new HtmlPublicationDlg(this.engine, o)))),
                new ToolStripMenuItem("&PDF...", null, this.Command(() => this.Publish(() => this.engine.PdfOutputColumnLimit, o => new PdfPublicationDlg(this.engine, o)))),
            });
            fileMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("&New Knowledge Base...", null, this.Command(this.NewKb), Keys.Control | Keys.N),
                new ToolStripMenuItem("&Open Knowledge Base...", null, this.Command(this.OpenKb), Keys.Control | Keys.O),
                this.switchKbMenuItem,
                new ToolStripMenuItem("&Close Knowledge Base", null, this.Command(() => this.engine.KbClose(this.engine.ActiveKbFilename))),
                new ToolStripMenuItem("Knowledge Base &Language...", null, this.Command(this.ChangeKbLanguage)),
                new ToolStripSeparator(),
                publishMenu,
                new ToolStripSeparator(),
                new ToolStripMenuItem("E&xit", null, (s, e) => this.Close()),
            });
            fileMenu.DropDownOpening += (s, e) =>
            {
                var kbIsActive = this.engine.ActiveKbFilename != "";
                this.switchKbMenuItem.DropDownItems.Clear();
                foreach (var filename in this.engine.KbFilenames)
                {
                    var f = filename;
                    this.switchKbMenuItem.DropDownItems.Add(new ToolStripMenuItem(f, null, this.Command(() => this.engine.ActivateKb(f))) { Checked = f == this.engine.ActiveKbFilename });
                }
                this.switchKbMenuItem.Enabled = this.switchKbMenuItem.DropDownItems.Count > 0;
                for (int i = 3; i <= 6; i++)
                {
                    fileMenu.DropDownItems[i].Enabled = kbIsActive;
                }
            };

            var editMenu = new ToolStripMenuItem("&Edit");
            this.undoMenuItem = new ToolStripMenuItem("&Undo", null, this.Command(this.engine.Undo), Keys.Control | Keys.Z);
            this.redoMenuItem = new ToolStripMenuItem("&Redo", null, this.Command(this.engine.Redo), Keys.Control | Keys.Y);
            editMenu.DropDownItems.AddRange(new ToolStripItem[] { this.undoMenuItem, this.redoMenuItem });

            var eventsMenu = new ToolStripMenuItem("E&vents");
            eventsMenu.DropDownItems.Add(new ToolStripMenuItem("&Merge Duplicates...", null, this.Command(this.controller.MergeDuplicates)));
            eventsMenu.DropDownOpening += (s, e) => eventsMenu.DropDownItems[0].Enabled = this.engine.ActiveKbFilename != "";

            var chronologyMenu = new ToolStripMenuItem("&Chronology");
            chronologyMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("&New Chronology...", null, this.Command(this.NewChronology)),
                new ToolStripMenuItem("&Edit Chronology...", null, this.Command(this.EditChronology)),
                new ToolStripMenuItem("&Delete Chronology", null, this.Command(this.DeleteChronology)),
                new ToolStripSeparator(),
                new ToolStripMenuItem("&Add Column...", null, this.Command(this.AddChronologyColumn)),
                new ToolStripMenuItem("Edit &Column...", null, this.Command(this.EditChronologyColumn)),
                new ToolStripMenuItem("&Remove Column", null, this.Command(this.RemoveChronologyColumn)),
                new ToolStripMenuItem("Move Column &Up", null, this.Command(this.engine.MoveUpActiveChronologyColumn)),
                new ToolStripMenuItem("Move Column Do&wn", null, this.Command(this.engine.MoveDownActiveChronologyColumn)),
            });
            chronologyMenu.DropDownOpening += (s, e) =>
            {
                var items = chronologyMenu.DropDownItems;
                var chronologyIsActive = this.engine.ActiveChronologyId != null;
                var columnIsActive = this.engine.ActiveChronologyColumnId != null;
                items[0].Enabled = this.engine.ActiveKbFilename != "";
                items[1].Enabled = items[2].Enabled = items[4].Enabled = chronologyIsActive;
                items[5].Enabled = items[6].Enabled = columnIsActive;
                items[7].Enabled = columnIsActive && this.engine.ActiveChronologyColumnCanMoveUp;
                items[8].Enabled = columnIsActive && this.engine.ActiveChronologyColumnCanMoveDown;
            };

            var extrasMenu = new ToolStripMenuItem("E&xtras");
            extrasMenu.DropDownItems.Add(new ToolStripMenuItem("&Settings...", null, this.Command(this.ShowSettings)));

            var helpMenu = new ToolStripMenuItem("&Help");
            helpMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("&Licence Keys...", null, this.Command(this.ShowLicenseKeyAdministration)),
                new ToolStripMenuItem("&Editions...", null, this.Command(() => this.ShowWpfDialog(new EditionComparisonChartDlg()))),
                new ToolStripMenuItem("End-User Licence &Agreement...", null, this.Command(() => this.ShowWpfDialog(new EulaDlg { EulaText = LicenseAdministrator.GetLicenseText() }))),
                new ToolStripSeparator(),
                new ToolStripMenuItem("&About...", null, this.Command(() => this.ShowWpfDialog(new AboutBoxDlg()))),
            });
            menuStrip.Items.AddRange(new ToolStripItem[] { fileMenu, editMenu, eventsMenu, chronologyMenu, extrasMenu, helpMenu });

            var chronologyToolStrip = new ToolStrip();
            this.chronologyComboBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 220 };
            this.chronologyColumnComboBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 220 };
            chronologyToolStrip.Items.AddRange(new ToolStripItem[]
            {
                new ToolStripLabel("Chronology:"), this.chronologyComboBox, new ToolStripLabel("Column:"), this.chronologyColumnComboBox,
            });

            var statusStrip = new StatusStrip();
            this.kbStatusLabel = new ToolStripStatusLabel();
            statusStrip.Items.Add(this.kbStatusLabel);

            this.elementHost = new ElementHost { Dock = DockStyle.Fill, Child = this.eventsDataPanel };

            this.Controls.Add(this.elementHost);
            this.Controls.Add(chronologyToolStrip);
            this.Controls.Add(menuStrip);
            this.Controls.Add(statusStrip);
            this.MainMenuStrip = menuStrip;
            this.ClientSize = new Size(1100, 750);
            this.StartPosition = FormStartPosition.WindowsDefaultLocation;
        }
        #endregion
    }
}
