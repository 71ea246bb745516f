using SellaTo.Auth;
using SellaTo.Controllers.Selections;
using SellaTo.DataTier;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;
using SellaTo.Output;
using SellaTo.Output.Html;
using SellaTo.Output.Pdf;
using SellaTo.Presenters.Events;
using SellaTo.Presenters.Guids;
using SellaTo.Presenters.Orchestration;
using SellaTo.Presenters.Selections;
using SellaTo.Presenters.Tags;
using SellaTo.Utils;
using SellaTo.Utils.Formatters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SellaTo.Engine
{
  /**
   * @brief A class that encapsulates the complete business logic.
   */
  public class SolteniaEngine : ISolteniaKbQueries, ISelectionPanelController, ISelectionController, ISelectionEntryController, IPeriodFormatter, IEventPresenter, ISelectionPresenter, ISelectionEntryPresenter, IGuidPresenter, ITagPresenter, IEventFinderPresenter, IDisposable, INotifyPropertyChanged
  {
    public const string KnowledgebaseFileExtension = "fcntkb";

    /**
     * Used to store the most recently acquired licenseplan.
     */
    private Licenseplan licenseplan;

    /**
     * References SolteniaKbManager instances for access to knowledgebase
     * files by their filename.
     */
    private readonly Dictionary<string, SolteniaKbManager> solteniaKbManagerDictionary = new Dictionary<string, SolteniaKbManager>();

    /**
     * Keeps track of the knowledgebase activation sequence. Whenever a
     * knowledgebase is activated the filename is added as last item in the
     * list, unless it already exists in the list, in which case the old item
     * is removed first. Whenever a knowledgebase is removed from
     * knowledgebaseConnectionDictionary, it is also removed from the list.
     * The knowledgebase at the last index of the list is considered the
     * active knowledgebase.
     */
    private readonly List<string> activationHistory = new List<string>();

    /**
     * Contains the position of ChronologyBS before a command sequence was
     * started. Used by ProcessedCmdSequence handler to reposition ChronologyBS
     * if the chronology used by the command sequence was deleted.
     */
    private int chronologyBSPosBackup = -1;

    /**
     * Contains the ID of the chronology shown by ChronologyBS at its current
     * position before a command sequence was started. Used by
     * ProcessedCmdSequence handler to reposition ChronologyBS if the
     * chronology used by the command sequence still exists but was moved to
     * a different position, with no other chronologies inserted or deleted
     * in the meantime.
     *
     * The ChronologyBS by its design must always contain a current position,
     * if it contains any elements at all. Thus this member object receives
     * the position's ID after the start of a command sequence, regardless of
     * whether the command sequence uses a chronology or not.
     */
    private long? chronologyBSPosIdBackup;

    /**
     * Contains the position of ChronologyColumnBS before a command sequence
     * was started. Used by ProcessedCmdSequence handler to reposition
     * ChronologyColumnBS if the chronology column used by the command
     * sequence was deleted.
     */
    private int chronologyColumnBSPosBackup = -1;

    /**
     * Contains the ID of the chronology column shown by ChronologyColumnBS
     * at its current position before a command sequence was started. Used by
     * ProcessedCmdSequence handler to reposition ChronologyColumnBS if the
     * chronology column used by the command sequence still exists but was
     * moved to a different position, with no other columns inserted or
     * deleted in the meantime.
     *
     * The ChronologyColumnBS by its design must always contain a current
     * position, if it contains any elements at all. Thus this member object
     * receives the position's ID after the start of a command sequence,
     * regardless of whether the command sequence uses a chronology column or
     * not.
     */
    private long? chronologyColumnBSPosIdBackup;

    /**
     * @brief As the name suggests...
     */
    public SolteniaEngine()
    {
      // instantiate data bindings
      this.ChronologyBS = new BindingSource();
      // From here on every change of the current chronology rewrites ChronologyColumnBS.Filter.
      this.ChronologyBS.CurrentChanged += this.ChronologyBS_CurrentChanged;
      this.ChronologyColumnBS = new BindingSource();
    }

    /**
     * Destructor. 
     * 
     * Called by the garbage collector.
     */
    ~SolteniaEngine()
    {
      // this as well as the object inheriting from IDisposable will be
      // executed regardless of the existence of a destructor; NOTE once a
      // destructor is implemented destructor code is executed by the garbage
      // collector, which takes more recourses and is less predictable
      this.Dispose();
    }

    /**
     * Part of the implementation of the IDisposable interface.
     */
    public void Dispose()
    {
      // the existence of a destructor implicitly calls this code by the
      // garbage collector and allows for calling or not calling of the code
      // in this method, so in order to prevent multi-execution a property is
      // flagged once this code is reached; NOTE NOT using a destructor is
      // cleaner and more predictable
      if (!this.IsDisposed)
      {
        // dispose binding source
        this.ChronologyColumnBS.Dispose();
        // dispose binding source
        this.ChronologyBS.Dispose();
        // notify the destructor
        this.IsDisposed = true;

        // if this method is called within an object's destructor the next
        // line is redundant, since the instruction to suppress finalization
        // (executing the code in the object's destructor) is only supposed to
        // be executed by code external to the object's destructor, though it
        // is in fact executed regardless in that situation; NOTE avoiding the
        // extra method call is a reason for not using a destructor
        GC.SuppressFinalize(this);
      }
    }

    public static string ProductVersion
    {
      get
      {
        Version version = Assembly.GetExecutingAssembly().GetName().Version;
        return version.Major.ToString() + "." + version.Minor.ToString();
      }
    }

    public static string ProductBuildVersion
    {
      get
      {
        Version version = Assembly.GetExecutingAssembly().GetName().Version;
        return version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString();
      }
    }

    /**
     * @brief True if the object is disposed, false if it is not disposed.
     *
     * Used for preventing multiple execution of disposing code.
     */
    public bool IsDisposed { get; private set; }

    public Licenseplan Licenseplan
    {
      get { return this.licenseplan; }
      set
      {
        // Assigning the current plan again raises no PropertyChanged. Only a real change notifies,
        // and the notification names "Licenseplan".
        if (value.Equals(this.licenseplan) == true)
          return;
        
        this.licenseplan = value;
        this.NotifyPropertyChanged();
      }
    }

    public int? DocxOutputColumnLimit
    {
      get
      {
        // Basic allows 2 DOCX columns; every other plan returns null, meaning no cap.
        if (this.licenseplan == Licenseplan.Basic)
          return 2;
        return null;
      }
    }

    public int? HtmlOutputColumnLimit
    {
      get
      {
        // Basic allows 2 HTML columns; every other plan returns null, meaning no cap.
        if (this.licenseplan == Licenseplan.Basic)
          return 2;
        return null;
      }
    }

    public int? PdfOutputColumnLimit
    {
      get
      {
        // Unlike the DOCX and HTML limits, this cap applies to every plan except Premium.
        if (this.licenseplan != Licenseplan.Premium)
          return 2;
        return null;
      }
    }

    // The value is inherited, no need to document it further
    bool ISolteniaKbQueries.HasEvents()
    {
      #region implementation

      return (this.Events.Any() == true);

      #endregion
    }

    // The value is inherited, no need to document it further
    public EventData GetEventDataById(EventId eventid)
    {
      #region implementation

      return this.GetEvent(eventid)?.Data;

      #endregion
    }

    // The value is inherited, no need to document it further
    IEnumerable<Selection> ISolteniaKbQueries.FetchSelectionsContainingEventId(EventId eventId)
    {
      #region implementation

      return this.SelectionsContainingEventId(eventId);

      #endregion
    }

    public EventView? PrimaryEventView
    {
      get
      {
        if (this.ActiveSolteniaKbManager == null)
          return null;

        return this.ActiveSolteniaKbManager.PrimaryEventView;
      }
    }

    public bool SetPrimaryEventView(EventView value)
    {
      if (this.ActiveSolteniaKbManager == null)
        return false;

      this.ActiveSolteniaKbManager.PrimaryEventView = value;
      return true;
    }

    public IEnumerable<EventRecord> Events
    {
      get
      {
        if (this.ActiveSolteniaKbManager == null)
          return Enumerable.Empty<EventRecord>();

        // NOTE queries the active knowledgebase before returning the result
        return this.ActiveSolteniaKbManager.Events;
      }
    }

    /// <summary>
    /// The id is checked when the method is called. The records themselves are only read when the
    /// result is enumerated.
    /// </summary>
    public IEnumerable<Tuple<EventGuidId, string>> EventGuidsByEventId(EventId eventId)
    {
      #region Input validation

      if (eventId == default(EventId))
        throw new ArgumentNullException("eventId");
      // the method is allowed to be called on empty database, so no other
      // validations are performed here

      #endregion

      return this.EventGuidRecords.Where(x => (x.Data.EventId == eventId)).Select(x => new Tuple<EventGuidId, string>(x.Key, x.Data.Guid.ToString()));
    }

    public IEnumerable<EventGuidRecord> EventGuidRecords
    {
      get
      {
        if (this.ActiveSolteniaKbManager == null)
          return Enumerable.Empty<EventGuidRecord>();

        // NOTE queries the active knowledgebase before returning the result
        return this.ActiveSolteniaKbManager.EventGuidRecords;
      }
    }

    public IEnumerable<Tuple<EventTagId, string>> EventTagIdsAndLabelsByEventId(EventId eventId)
    {
      #region Input validation

      if (eventId == default(EventId))
        throw new ArgumentNullException("eventId");
      // the method is allowed to be called on empty database, so no other
      // validations are performed here

      #endregion

      return this.EventTagRecords.Where(x => (x.Data.EventId == eventId)).Select(x => new Tuple<EventTagId, string>(x.Key, x.Data.TagLabel));
    }

    public IEnumerable<EventTagRecord> EventTagRecords
    {
      get
      {
        if (this.ActiveSolteniaKbManager == null)
          return Enumerable.Empty<EventTagRecord>();

        // NOTE queries the active knowledgebase before returning the result
        return this.ActiveSolteniaKbManager.EventTagRecords;
      }
    }

    public IEnumerable<string> EventTagLabels
    {
      get
      {
        if (this.ActiveSolteniaKbManager == null)
          return Enumerable.Empty<string>();

        // Labels are deduplicated, then sorted with the default string comparer, which compares
        // using the current culture.
        return this.ActiveSolteniaKbManager.EventTagRecords.Select(evt => evt.Data.TagLabel).Distinct().OrderBy(str => str);
      }
    }

    public IEnumerable<Language> EventLanguages
    {
      get
      {
        if (this.ActiveSolteniaKbManager == null)
          return Enumerable.Empty<Language>();

        // NOTE queries the active knowledgebase before returning the result
        return this.ActiveSolteniaKbManager.EventLanguages;
      }
    }

    public IEnumerable<SelectionRecord> SelectionRecords
    {
      get
      {
        if (this.ActiveSolteniaKbManager == null)
          return Enumerable.Empty<SelectionRecord>();

        // NOTE queries the active knowledgebase before returning the result
        return this.ActiveSolteniaKbManager.SelectionRecords;
      }
    }

    public IEnumerable<Selection> Selections
    {
      get
      {
        if (this.ActiveSolteniaKbManager == null)
          return Enumerable.Empty<Selection>();

        // NOTE queries the active knowledgebase before returning the result
        return this.ActiveSolteniaKbManager.Selections.OrderBy(sel => sel.Label);
      }
    }

    public IEnumerable<Selection> SelectionsContainingEventId(EventId eventId)
    {
      #region Input validation

      // Unlike the other id lookups, a default id gives an empty result here instead of an
      // exception.
      if (eventId == default(EventId))
        return Enumerable.Empty<Selection>();

      if (this.ActiveSolteniaKbManager == null)
        return Enumerable.Empty<Selection>();

      #endregion
      
      return this.ActiveSolteniaKbManager.SelectionsContainingEventId(eventId);
    }

    public IEnumerable<Selection> SelectionsNotContainingAllEventIds(IEnumerable<EventId> eventIds)
    {
      #region Input validation

      if (eventIds == null)
        throw new ArgumentNullException("eventIds");

      if (this.ActiveSolteniaKbManager == null)
        return Enumerable.Empty<Selection>();

      #endregion

      return this.ActiveSolteniaKbManager.SelectionsNotContainingAllEventIds(eventIds);
    }

    public SelectionEntryViewData SelectionEntryViewDataById(SelectionEntryId id)
    {
      return this.SelectionEntryViews.Where(x => (x.Key == id)).Select(x => x.Data).FirstOrDefault();
    }

    public IEnumerable<SelectionEntryViewRecord> SelectionEntryViewsBySelectionId(SelectionId selectionId)
    {
      #region Input validation

      if (selectionId == default(SelectionId))
        throw new ArgumentNullException("selectionId");
      // the method is allowed to be called on empty database, so no other
      // validations are performed here

      #endregion

      return this.SelectionEntryViews.Where(x => (x.Data.SelectionId == selectionId));
    }

    public IEnumerable<SelectionEntryViewRecord> SelectionEntryViews
    {
      get
      {
        if (this.ActiveSolteniaKbManager == null)
          return Enumerable.Empty<SelectionEntryViewRecord>();

        // NOTE queries the active knowledgebase before returning the result
        return this.ActiveSolteniaKbManager.SelectionEntryViews;
      }
    }

    public IEnumerable<EventId> GetFilteredEventIdsFromSelectionWizard(SelectionWizardParams parameters)
    {
      // first select the events pertaining to one of the provided selections,
      // or the complete set of events, depending on the specified SelectionWizardBaseSet
      IEnumerable<EventRecord> events = this.GetBaseEventsFromSelectionWizard(parameters);

      // now apply the additional search criteria

      // if a language has been specified, we remove all events in a language
      // that does not match the specified one
      if (parameters.Language.HasValue == true)
      {
        // Each filter wraps the previous one lazily. Nothing is evaluated until the returned
        // sequence is enumerated, and parameters is read at that point.
        events = events.Where(evt => (evt.Data.Language == parameters.Language.Value));
      }

      // if a minimum beginning time has been specified, we remove all events
      // with a beginning time earlier than this minimum, as well as events
      // without a date
      if (parameters.SortingJulianSecondBeginMin.HasValue == true)
      {
        // Bounds are inclusive. Example: with a minimum of 100 and a maximum of 200, events
        // beginning at exactly 100 or 200 are kept. Setting any date bound removes every event
        // without a date.
        events = events.Where(evt => ((evt.Data.Date != null) && (evt.Data.Date.Begin.JulianSecond >= parameters.SortingJulianSecondBeginMin.Value)));
      }

      // if a maximum beginning time has been specified, we remove all events
      // with a beginning time later than this maximum, as well as events
      // without a date
      if (parameters.SortingJulianSecondBeginMax.HasValue == true)
      {
        events = events.Where(evt => ((evt.Data.Date != null) && (evt.Data.Date.Begin.JulianSecond <= parameters.SortingJulianSecondBeginMax.Value)));
      }

      // if a minimum ending time has been specified, we remove all events
      // with an ending time earlier than this minimum, as well as events
      // without a date
      if (parameters.SortingJulianSecondEndMin.HasValue == true)
      {
        events = events.Where(evt => ((evt.Data.Date != null) && (evt.Data.Date.End.JulianSecond >= parameters.SortingJulianSecondEndMin.Value)));
      }

      // if a maximum ending time has been specified, we remove all events
      // with an ending time later than this maximum, as well as events
      // without a date
      if (parameters.SortingJulianSecondEndMax.HasValue == true)
      {
        events = events.Where(evt => ((evt.Data.Date != null) && (evt.Data.Date.End.JulianSecond <= parameters.SortingJulianSecondEndMax.Value)));
      }

      // if at least one tag label has been specified, we remove all events
      // that do not have any tag that matches one of the specified tag labels
      if (parameters.IncludeTagLabels.Any() == true)
      {
        // IncludeTagLabels must not be null; an empty collection disables this filter.
        // EventTagRecords is read again for every event tested.
        events = events.Where(evt =>

          this.EventTagRecords.Any(tag =>

            tag.Data.EventId == evt.Key &&
            parameters.IncludeTagLabels.Contains(tag.Data.TagLabel)));
      }

      // return the final result
      return events.Select(x => x.Key);
    }

    private IEnumerable<EventRecord> GetBaseEventsFromSelectionWizard(SelectionWizardParams parameters)
    {
      #region Return statements

      // SelectionIdA must be a non-default id for every case except the default branch, because
      // SelectionEvents throws on a default id. SelectionIdB is only read by the two-selection
      // cases.
      switch (parameters.BaseSet)
      {
        case SelectionWizardBaseSet.SingleSelection:
          return this.SelectionEvents(parameters.SelectionIdA);
        case SelectionWizardBaseSet.SingleSelectionComplement:
          return this.Events.Except(this.SelectionEvents(parameters.SelectionIdA));
        case SelectionWizardBaseSet.TwoSelectionUnion:
          return this.SelectionEvents(parameters.SelectionIdA).Union(this.SelectionEvents(parameters.SelectionIdB));
        case SelectionWizardBaseSet.TwoSelectionIntersection:
          return this.SelectionEvents(parameters.SelectionIdA).Intersect(this.SelectionEvents(parameters.SelectionIdB));
        case SelectionWizardBaseSet.TwoSelectionDifference:
          return this.SelectionEvents(parameters.SelectionIdA).Except(this.SelectionEvents(parameters.SelectionIdB));
        case SelectionWizardBaseSet.TwoSelectionSymmetricDifference:
          // Events in exactly one of the two selections. Example: A = {1, 2, 3} and B = {2, 3, 4}
          // give {1, 4}.
          return (this.SelectionEvents(parameters.SelectionIdA).Except(this.SelectionEvents(parameters.SelectionIdB)))
            .Union(this.SelectionEvents(parameters.SelectionIdB).Except(this.SelectionEvents(parameters.SelectionIdA)));
        default:
          // The full event set also covers any base set value not listed above.
          return this.Events;
      }

      #endregion
    }

    public IEnumerable<EventRecord> SelectionEvents(SelectionId selectionId)
    {
      #region Input validation and early return

      if (selectionId == default(SelectionId))
        throw new ArgumentNullException("selectionId");

      if (this.ActiveSolteniaKbManager == null)
        return Enumerable.Empty<EventRecord>();

      #endregion
      
      // Join yields one event per matching entry. An event entered twice in the same selection
      // appears twice in the result.
      return this.ActiveSolteniaKbManager.SelectionEntryViews

        // filter the view object to pick only entries with the specified
        // selection ID
        .Where(entry => (entry.Data.SelectionId == selectionId))

        // return the matching event (itself specified by another class) to
        // get the actual selection such that it can be used by querying code
        .Join(this.ActiveSolteniaKbManager.Events, outer => outer.Data.EventId, inner => inner.Key, (outer, inner) => inner);
    }

    public Boolean SelectionEntryAnyByEventId(EventId eventId)
    {
      #region Input validation and early return

      if (eventId == default(EventId))
        throw new ArgumentNullException("eventId");

      if (this.ActiveSolteniaKbManager == null)
        return false;

      #endregion

      return this.ActiveSolteniaKbManager.SelectionEntryAnyByEventId(eventId);
    }

    public BindingSource ChronologyBS { get; }

    public BindingSource ChronologyColumnBS { get; }

    // The value is inherited, no need to document it further
    public IEnumerable<string> KbFilenames { get { return this.solteniaKbManagerDictionary.Keys; } }

    public bool ActiveKbCanUndo
    {
      get
      {
        var kbManager = this.ActiveSolteniaKbManager;
        if (kbManager == null)
          return false;

        return kbManager.CanUndo;
      }
    }

    public string ActiveKbUndoLabel
    {
      get
      {
        var kbManager = this.ActiveSolteniaKbManager;
        if (kbManager == null)
          return String.Empty;

        return kbManager.UndoLabel;
      }
    }

    public bool ActiveKbCanRedo
    {
      get
      {
        var kbManager = this.ActiveSolteniaKbManager;
        if (kbManager == null)
          return false;

        return kbManager.CanRedo;
      }
    }

    public string ActiveKbRedoLabel
    {
      get
      {
        var kbManager = this.ActiveSolteniaKbManager;
        if (kbManager == null)
          return String.Empty;

        return kbManager.RedoLabel;
      }
    }

    // The value is inherited, no need to document it further
    public string ActiveKbFilename
    {
      get
      {
        // An empty string means no knowledgebase is open.
        if (this.activationHistory.Count == 0)
          return "";

        // return last knowledgebase in activationHistory
        return this.activationHistory[this.activationHistory.Count - 1];
      }
    }

    /// <summary>
    /// Moves the filename to the end of activationHistory, which makes it the active knowledgebase.
    /// Example: history [a, b, c] and activating a gives [b, c, a]. Activating the already active
    /// knowledgebase changes nothing and raises no events.
    /// </summary>
    private void addToActivationHistory(string filename)
    {
      // early return
      if (filename == this.ActiveKbFilename)
        return;

      // This must run before the history changes. ActiveSolteniaKbManager still returns the
      // outgoing manager here, and that is the one whose events get unsubscribed.
      this.onActiveKbChanging();

      // remove knowledgebase from activationHistory
      int index = this.activationHistory.IndexOf(filename);
      if (index > -1)
        this.activationHistory.RemoveAt(index);

      // append knowledgebase at the end of activationHistory
      this.activationHistory.Add(filename);

      // This runs after the append, so ActiveSolteniaKbManager now returns the incoming manager
      // for the new subscriptions and data sources.
      this.OnActiveKbChanged();
    }

    private bool removeFromActivationHistory(string filename)
    {
      int index = this.activationHistory.IndexOf(filename);
      if (index == -1)
        return false;

      // Only removing the last entry changes the active knowledgebase. Example: with history [a,
      // b, c], removing b leaves c active and raises nothing, while removing c makes b active and
      // raises both events.
      bool hadToInformAboutChanging = (index == this.activationHistory.Count - 1);
      if(hadToInformAboutChanging == true)
        this.onActiveKbChanging();

      // remove knowledgebase from activationHistory
      this.activationHistory.RemoveAt(index);

      if (hadToInformAboutChanging == true)
        this.OnActiveKbChanged();

      return true;
    }

    /// <summary>
    /// Raises ActiveKbChanging with the outgoing filename, then detaches from the outgoing manager.
    /// Only the active manager is ever subscribed, so events from inactive knowledgebases are not
    /// forwarded. Every handler here must match an attachment in OnActiveKbChanged.
    /// </summary>
    private void onActiveKbChanging()
    {
      // inform on change
      this.ActiveKbChanging?.Invoke(this, new StringEventArgs(this.ActiveKbFilename));

      // perform other code
      if (this.ActiveSolteniaKbManager != null)
      {
        this.ActiveSolteniaKbManager.ProcessingCmdSequence -= this.activeSolteniaKbManager_ProcessingCmdSequence;
        this.ActiveSolteniaKbManager.ProcessedCmdSequence -= this.activeSolteniaKbManager_ProcessedCmdSequence;

        this.ActiveSolteniaKbManager.EventMergeStarted -= this.activeSolteniaKbManager_EventMergeStarted;
        this.ActiveSolteniaKbManager.EventMergePreparationProgress -= this.activeSolteniaKbManager_EventMergePreparationProgress;
        this.ActiveSolteniaKbManager.EventMergeExecutionProgress -= this.activeSolteniaKbManager_EventMergeExecutionProgress;
        this.ActiveSolteniaKbManager.EventMergeCompleted -= this.activeSolteniaKbManager_EventMergeCompleted;

        this.ActiveSolteniaKbManager.EventInserted -= this.activeSolteniaKbManager_EventInserted;
        this.ActiveSolteniaKbManager.EventDeleted -= this.activeSolteniaKbManager_EventDeleted;
        this.ActiveSolteniaKbManager.EventUpdated -= this.activeSolteniaKbManager_EventUpdated;

        this.ActiveSolteniaKbManager.EventGuidInserted -= this.activeSolteniaKbManager_EventGuidInserted;
        this.ActiveSolteniaKbManager.EventGuidDeleted -= this.activeSolteniaKbManager_EventGuidDeleted;

        this.ActiveSolteniaKbManager.EventTagInserted -= this.activeSolteniaKbManager_EventTagInserted;
        this.ActiveSolteniaKbManager.EventTagDeleted -= this.activeSolteniaKbManager_EventTagDeleted;

        this.ActiveSolteniaKbManager.SelectionInserted -= this.activeSolteniaKbManager_SelectionInserted;
        this.ActiveSolteniaKbManager.SelectionDeleted -= this.activeSolteniaKbManager_SelectionDeleted;
        this.ActiveSolteniaKbManager.SelectionUpdated -= this.activeSolteniaKbManager_SelectionUpdated;

        this.ActiveSolteniaKbManager.SelectionEntryInserted -= this.activeSolteniaKbManager_SelectionEntryInserted;
        this.ActiveSolteniaKbManager.SelectionEntryDeleted -= this.activeSolteniaKbManager_SelectionEntryDeleted;

        this.ActiveSolteniaKbManager.GenerateHtmlRequest -= this.activeSolteniaKbManager_GenerateHtmlRequest;
        this.ActiveSolteniaKbManager.GeneratePdfRequest -= this.activeSolteniaKbManager_GeneratePdfRequest;
      }
    }

    /// <summary>
    /// Attaches to the incoming manager, or clears both binding sources when no knowledgebase is
    /// left. The handler list must stay identical to the detach list in onActiveKbChanging, or
    /// handlers pile up on managers that are activated more than once.
    /// </summary>
    private void OnActiveKbChanged()
    {
      // perform other code
      if (this.ActiveSolteniaKbManager == null)
      {
        // clear data sources
        this.ChronologyBS.DataSource = null;
        this.ChronologyColumnBS.DataSource = null;
      }
      else
      {
        // load data sources; NOTE sorting operations cannot be set up in
        // fetching functions of the active knowledgebase
        this.ChronologyBS.DataSource = this.ActiveSolteniaKbManager.AllChronologiesView;
        this.ChronologyColumnBS.DataSource = this.ActiveSolteniaKbManager.AllChronologyColumnsView;

        this.ActiveSolteniaKbManager.ProcessingCmdSequence += this.activeSolteniaKbManager_ProcessingCmdSequence;
        this.ActiveSolteniaKbManager.ProcessedCmdSequence += this.activeSolteniaKbManager_ProcessedCmdSequence;

        this.ActiveSolteniaKbManager.EventMergeStarted += this.activeSolteniaKbManager_EventMergeStarted;
        this.ActiveSolteniaKbManager.EventMergePreparationProgress += this.activeSolteniaKbManager_EventMergePreparationProgress;
        this.ActiveSolteniaKbManager.EventMergeExecutionProgress += this.activeSolteniaKbManager_EventMergeExecutionProgress;
        this.ActiveSolteniaKbManager.EventMergeCompleted += this.activeSolteniaKbManager_EventMergeCompleted;

        this.ActiveSolteniaKbManager.EventInserted += this.activeSolteniaKbManager_EventInserted;
        this.ActiveSolteniaKbManager.EventDeleted += this.activeSolteniaKbManager_EventDeleted;
        this.ActiveSolteniaKbManager.EventUpdated += this.activeSolteniaKbManager_EventUpdated;

        this.ActiveSolteniaKbManager.EventGuidInserted += this.activeSolteniaKbManager_EventGuidInserted;
        this.ActiveSolteniaKbManager.EventGuidDeleted += this.activeSolteniaKbManager_EventGuidDeleted;

        this.ActiveSolteniaKbManager.EventTagInserted += this.activeSolteniaKbManager_EventTagInserted;
        this.ActiveSolteniaKbManager.EventTagDeleted += this.activeSolteniaKbManager_EventTagDeleted;

        this.ActiveSolteniaKbManager.SelectionInserted += this.activeSolteniaKbManager_SelectionInserted;
        this.ActiveSolteniaKbManager.SelectionDeleted += this.activeSolteniaKbManager_SelectionDeleted;
        this.ActiveSolteniaKbManager.SelectionUpdated += this.activeSolteniaKbManager_SelectionUpdated;

        this.ActiveSolteniaKbManager.SelectionEntryInserted += this.activeSolteniaKbManager_SelectionEntryInserted;
        this.ActiveSolteniaKbManager.SelectionEntryDeleted += this.activeSolteniaKbManager_SelectionEntryDeleted;

        this.ActiveSolteniaKbManager.GenerateHtmlRequest += this.activeSolteniaKbManager_GenerateHtmlRequest;
        this.ActiveSolteniaKbManager.GeneratePdfRequest += this.activeSolteniaKbManager_GeneratePdfRequest;
      }

      // inform on change; NOTE this must come after data sources are loaded
      this.ActiveKbChanged?.Invoke(this, new StringEventArgs(this.ActiveKbFilename));
    }

    /**
     * Handles the ProcessingCmdSequence event of the active knowledgebase.
     */
    private void activeSolteniaKbManager_ProcessingCmdSequence(object sender, EventArgs e)
    {
      #region Implementation

      // trigger handlers of own event
      this.OnProcessingCmdSequence(sender as SolteniaKbManager);

      // create a restore point of ChronologyBS, used in the
      // ProcessedCmdSequence event handler
      this.chronologyBSPosBackup = this.ChronologyBS.Position;
      // Current is null when the binding source holds no rows. The id backup is then null and only
      // the index backup is used afterwards.
      var chronologyDRV = (DataRowView)this.ChronologyBS.Current;
      this.chronologyBSPosIdBackup = (chronologyDRV == null) ? (long?)null : (long)chronologyDRV["id"];

      // create a restore point of ChronologyColumnBS, used in the
      // ProcessedCmdSequence event handler
      this.chronologyColumnBSPosBackup = this.ChronologyColumnBS.Position;
      // The column backup is taken on the filtered view, so the saved index refers to the columns
      // of the chronology current at that moment.
      var chronologyColumnDRV = (DataRowView)this.ChronologyColumnBS.Current;
      this.chronologyColumnBSPosIdBackup = (chronologyColumnDRV == null) ? (long?)null : (long)chronologyColumnDRV["id"];

      #endregion
    }

    /**
     * Handles the ProcessedCmdSequence event of the active knowledgebase.
     */
    private void activeSolteniaKbManager_ProcessedCmdSequence(object sender, ProcessedCmdSequenceArgs e)
    {
      #region Implementation

      // set position of ChronologyBS to the last processed chronology;
      // NOTE we use the backup made before the command sequence was executed
      // to reposition, only if no chronology at all was involved in the
      // command sequence, because we cannot know if the chronology in
      // question was merely moved, deleted, or manually repositioned by the
      // user during the command sequence execution - repositioning would not
      // make sense in those cases, neither would it be impossible
      if (e.LastUsedChronologyId == default(ChronologyId))
      {
        // Looks up the chronology that was current before the sequence by its saved id. A match
        // means it survived, possibly at another index. No match falls back to the saved index.
        // Example: saved position 4 with id 17. If 17 now sits at index 2, position becomes 2. If
        // 17 is gone, position stays 4.
        int index = this.ChronologyBS.Find("id", this.chronologyBSPosIdBackup);
        if (index == -1)
          this.ChronologyBS.Position = this.chronologyBSPosBackup;
        else
          this.ChronologyBS.Position = index;
      }
      else
      {
        // The command sequence touched a chronology, so that chronology becomes current regardless
        // of where the user was before.
        this.ChronologyBS.Position = this.ChronologyBS.Find("id", e.LastUsedChronologyId.ID);
      }

      // set position of ChronologyColumnBS to the last processed chronology
      // column; NOTE we use the backup made before the command sequence was
      // executed to reposition, only if no chronology column at all was
      // involved in the command sequence, because we cannot know if the
      // chronology column in question was merely moved, deleted, or manually
      // repositioned by the user during the command sequence execution -
      // repositioning would not make sense in those cases, neither would it
      // be impossible
      if (e.LastUsedChronologyColumnId == default(ChronologyColumnId))
      {
        // Same repositioning rule as for ChronologyBS, applied to the columns visible under the
        // current chronology filter.
        int index = this.ChronologyColumnBS.Find("id", this.chronologyColumnBSPosIdBackup);
        if (index == -1)
          this.ChronologyColumnBS.Position = this.chronologyColumnBSPosBackup;
        else
          this.ChronologyColumnBS.Position = index;
      }
      else
      {
        // Both binding sources are repositioned before the engine raises its own
        // ProcessedCmdSequence, so subscribers see the final positions.
        this.ChronologyColumnBS.Position = this.ChronologyColumnBS.Find("id", e.LastUsedChronologyColumnId.ID);
      }

      // trigger handlers of own event
      this.OnProcessedCmdSequence(sender as SolteniaKbManager);

      #endregion
    }

    private void activeSolteniaKbManager_EventMergeStarted(object sender, EventArgs e)
    {
      this.EventMergeStarted?.Invoke(this, new SolteniaKbManagerEventArgs(sender as SolteniaKbManager));
    }

    private void activeSolteniaKbManager_EventMergePreparationProgress(object sender, IntEventArgs e)
    {
      this.EventMergePreparationProgress?.Invoke(this, new SolteniaKbManagerProgressEventArgs(sender as SolteniaKbManager, e.Value));
    }

    private void activeSolteniaKbManager_EventMergeExecutionProgress(object sender, IntEventArgs e)
    {
      this.EventMergeExecutionProgress?.Invoke(this, new SolteniaKbManagerProgressEventArgs(sender as SolteniaKbManager, e.Value));
    }

    private void activeSolteniaKbManager_EventMergeCompleted(object sender, EventArgs e)
    {
      this.EventMergeCompleted?.Invoke(this, new SolteniaKbManagerEventArgs(sender as SolteniaKbManager));
    }

    private void activeSolteniaKbManager_EventInserted(object sender, EventInsertedEventArgs e)
    {
      this.OnActiveKbEventInserted(e.Record);
    }

    private void activeSolteniaKbManager_EventDeleted(object sender, EventDeletedEventArgs e)
    {
      this.OnActiveKbEventDeleted(e.ID);
    }

    private void activeSolteniaKbManager_EventUpdated(object sender, EventUpdatedEventArgs e)
    {
      this.OnActiveKbEventUpdated(e.Record);
    }

    private void activeSolteniaKbManager_EventGuidInserted(object sender, EventGuidInsertedEventArgs e)
    {
      this.OnActiveKbEventGuidInserted(e.Record);
    }

    private void activeSolteniaKbManager_EventGuidDeleted(object sender, EventGuidDeletedEventArgs e)
    {
      this.OnActiveKbEventGuidDeleted(e.ID);
    }

    private void activeSolteniaKbManager_EventTagInserted(object sender, EventTagInsertedEventArgs e)
    {
      this.OnActiveKbEventTagInserted(e.Record);
    }

    private void activeSolteniaKbManager_EventTagDeleted(object sender, EventTagDeletedEventArgs e)
    {
      this.OnActiveKbEventTagDeleted(e.ID);
    }

    private void activeSolteniaKbManager_SelectionInserted(object sender, SelectionInsertedArgs e)
    {
      this.OnActiveKbSelectionInserted(e.Record);
    }

    private void activeSolteniaKbManager_SelectionDeleted(object sender, SelectionDeletedArgs e)
    {
      this.OnActiveKbSelectionDeleted(e.ID);
    }

    private void activeSolteniaKbManager_SelectionUpdated(object sender, SelectionUpdatedArgs e)
    {
      this.OnActiveKbSelectionUpdated(e.Record);
    }

    /// <summary>
    /// Forwards SelectionEntryInserted first, then raises SelectionUpdated for the owning selection
    /// so listeners on whole selections refresh too.
    /// </summary>
    private void activeSolteniaKbManager_SelectionEntryInserted(object sender, SelectionEntryInsertedArgs e)
    {
      // throw own event
      this.OnActiveKbSelectionEntryInserted(e.Record);

      // forward generic change event
      try
      {
        // fetch selection record corresponding to the inserted selection
        // entry
        var sel = this.FetchSelection(e.SelectionId);
        // When the owning selection cannot be fetched, only the entry-level event has been raised.
        if (sel == null)
          return;
        var selectionRecord = new SelectionRecord(e.SelectionId, sel);

        // throw generic change event
        this.OnActiveKbSelectionUpdated(selectionRecord);
      }
      catch (SolteniaKbException)
      {
        // NOTE This prevents easy testing, since we provide knowledgebase 
        // that does not always match affected SelectionEntry objects, so we
        // just silently fail to recognize any selection when querying the
        // engine
      }
    }

    private void activeSolteniaKbManager_SelectionEntryDeleted(object sender, SelectionEntryDeletedArgs e)
    {
      // throw own event
      this.OnActiveKbSelectionEntryDeleted(e.Record);

      // forward generic change event
      try
      {
        // fetch selection record corresponding to the deleted selection
        // entry
        var sel = this.FetchSelection(e.SelectionId);
        if (sel == null)
          return;
        var selectionRecord = new SelectionRecord(e.SelectionId, sel);

        // throw generic change event
        this.OnActiveKbSelectionUpdated(selectionRecord);
      }
      catch (SolteniaKbException)
      {
        // NOTE This prevents easy testing, since we provide knowledgebase 
        // that does not always match affected SelectionEntry objects, so we
        // just silently fail to recognize any selection when querying the
        // engine
      }
    }

    private SelectionData FetchSelection(SelectionId selectionId)
    {
      #region Input validation and early return

      if (selectionId == default(SelectionId))
        throw new ArgumentNullException("selectionId");

      var solteniaKbManager = this.ActiveSolteniaKbManager;
      if (solteniaKbManager == null)
        return null;

      #endregion

      return solteniaKbManager.FetchSelection(selectionId);
    }

    private void activeSolteniaKbManager_GenerateHtmlRequest(object sender, HtmlOutputModelEventArgs e)
    {
      this.OnGenerateHtmlRequest(e.HtmlOutputModel);
    }

    private void activeSolteniaKbManager_GeneratePdfRequest(object sender, PdfOutputModelEventArgs e)
    {
      this.OnGeneratePdfRequest(e.PdfOutputModel);
    }

    /**
     * @brief The SolteniaKbManager instance referencing the presently active
     * knowledgebase, or null if no knowledgebase is active.
     *
     * The property value automatically changes as a knowledgebase becomes
     * active, and is set to null as the last knowledgebase is closed.
     */
    private SolteniaKbManager ActiveSolteniaKbManager
    {
      // The manager of the filename at the end of activationHistory, or null when the history is
      // empty.
      get
      {
        #region Return statement

        if (this.activationHistory.Count == 0)
          return null;

        // Every filename in activationHistory must also be a key of solteniaKbManagerDictionary.
        // Otherwise this indexer throws KeyNotFoundException. KbClose keeps the rule by removing
        // the history entry before the dictionary entry.
        return this.solteniaKbManagerDictionary[this.activationHistory[this.activationHistory.Count - 1]];

        #endregion
      }
    }

    /**
     * Raised when a property value changes.
     */
    public event PropertyChangedEventHandler PropertyChanged;

    /**
     * Supports throwing the PropertyChanged event by omitting the need of
     * putting the property name manually into the function call.
     *
     * The function references the property specified by the client code, and
     * throws the event. The method effectively shifts event references away
     * from the property's setter code into a transportable, universal method
     * much with the same functionality.
     *
     * @remarks The CallerMemberName attribute in headers allows the method to
     * substitute the property's name if the parameter is omitted.
     */
    private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
    {
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    // Inherited from interface, no need to document it further.
    public event EventHandler<StringEventArgs> KbOpened;

    // Inherited from interface, no need to document it further.
    public event EventHandler<StringEventArgs> KbClosed;

    // Inherited from interface, no need to document it further.
    public event EventHandler<StringEventArgs> ActiveKbChanging;

    // Inherited from interface, no need to document it further.
    public event EventHandler<StringEventArgs> ActiveKbChanged;

    // Inherited from interface, no need to document it further.
    public event EventHandler<SolteniaKbManagerEventArgs> ProcessingCmdSequence;

    // Inherited from interface, no need to document it further.
    public event EventHandler<SolteniaKbManagerEventArgs> ProcessedCmdSequence;

    // Inherited from interface, no need to document it further.
    public event EventHandler<SolteniaKbManagerEventArgs> EventMergeStarted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<SolteniaKbManagerProgressEventArgs> EventMergePreparationProgress;

    // Inherited from interface, no need to document it further.
    public event EventHandler<SolteniaKbManagerProgressEventArgs> EventMergeExecutionProgress;

    // Inherited from interface, no need to document it further.
    public event EventHandler<SolteniaKbManagerEventArgs> EventMergeCompleted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<EventInsertedEventArgs> EventInserted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<EventDeletedEventArgs> EventDeleted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<EventUpdatedEventArgs> EventUpdated;

    // Inherited from interface, no need to document it further.
    public event EventHandler<EventGuidInsertedEventArgs> EventGuidInserted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<EventGuidDeletedEventArgs> EventGuidDeleted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<EventTagInsertedEventArgs> EventTagInserted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<EventTagDeletedEventArgs> EventTagDeleted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<SelectionInsertedArgs> SelectionInserted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<SelectionDeletedArgs> SelectionDeleted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<SelectionUpdatedArgs> SelectionUpdated;

    // Inherited from interface, no need to document it further.
    public event EventHandler<SelectionEntryInsertedArgs> SelectionEntryInserted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<SelectionEntryDeletedArgs> SelectionEntryDeleted;

    // Inherited from interface, no need to document it further.
    public event EventHandler<HtmlOutputModelEventArgs> GenerateHtmlRequest;

    // Inherited from interface, no need to document it further.
    public event EventHandler<PdfOutputModelEventArgs> GeneratePdfRequest;

    /**
     * @brief Makes the open knowledgebase with the specified filename the
     * active one.
     *
     * @return False if the knowledgebase is not open, true otherwise.
     */
    public bool ActivateKb(string filename)
    {
      #region Input validation

      // knowledgebase not opened
      if (!this.KbIsOpen(filename))
        return false;

      #endregion

      // ActivateKb returns false for a knowledgebase that is not open, and returns true when it is
      // already active without raising any events.
      this.addToActivationHistory(filename);

      return true;
    }

    // Inherited from interface, no need to document it further.
    public bool KbIsOpen(string filename)
    {
      return this.solteniaKbManagerDictionary.ContainsKey(filename);
    }

    // Inherited from interface, no need to document it further.
    public bool KbNew(Language defaultLanguage, string filename, bool overwrite)
    {
      #region Input validation

      // Knowledgebase already opened
      if (this.solteniaKbManagerDictionary.ContainsKey(filename))
        throw new InvalidOperationException("Soltenia knowledgebase already open");

      #endregion

      var kbManager = new SolteniaKbManager(filename);
      // The manager is not added to solteniaKbManagerDictionary. After this call the
      // knowledgebase is not open until KbOpen is called on the same filename.
      return kbManager.New(defaultLanguage, overwrite);
    }

    // Inherited from interface, no need to document it further.
    public bool KbOpen(string filename)
    {
      #region Input validation

      // Knowledgebase already opened
      if (this.solteniaKbManagerDictionary.ContainsKey(filename))
        return false;

      #endregion

      // connect to the new database file and create a new SolteniaKbManager instance
      SolteniaKbManager kbManager = new SolteniaKbManager(filename);

      #region Manage version support

      // We first check if we support the version of the knowledgebase, as we
      // cannot update it properly if the versions do not match. We throw a
      // corresponding exception such that external code can present a
      // meaningful error message.

      string kbVersion = kbManager.GetKbVersion();
      // Only an exact string match is accepted, so files with an older or newer version string are
      // both rejected. As a result the Update call further down only runs on files whose version
      // string equals SolteniaKbManager.Version. For Basic, a file whose event count is above the
      // limit is refused, while a file exactly at the limit still opens.
      if (kbVersion != SolteniaKbManager.Version)
        throw new NotSupportedException(String.Format("Knowledgebase version not supported.\nFile version: {0}\nSupported version: {1}", kbVersion, SolteniaKbManager.Version));

      #endregion

      #region Manage license restrictions

      // enforce limitation on number of events loaded
      if (this.licenseplan == Licenseplan.Basic && kbManager.FetchEventCount() > LicenseAdministrator.EventLimitForLicenseplanBasic)
        throw new SolteniaLicenseException("Number of events exceeds limit for licenseplan.");

      #endregion

      // update knowledgebase to the latest version
      kbManager.Update();

      // NOTE this should never happen but who knows...
      if (!this.addSolteniaKbManager(kbManager))
        return false;
      // The manager is registered only after the version check, the licence check and Update have
      // all passed. If any of them throws, nothing is added. Opening does not activate the
      // knowledgebase; ActivateKb does that.
      this.KbOpened?.Invoke(this, new StringEventArgs(filename));
      return true;
    }

    // Inherited from interface, no need to document it further.
    public bool KbClose(string filename)
    {
      #region Input validation

      // Knowledgebase not opened
      if (!this.solteniaKbManagerDictionary.ContainsKey(filename))
        return false;

      #endregion

      // remove corresponding element from activationHistory
      this.removeFromActivationHistory(filename);

      // close database connection; NOTE may raise an exception under
      // some circumstances
      this.removeSolteniaKbManager(filename);

      this.KbClosed?.Invoke(this, new StringEventArgs(filename));
      return true;
    }

    public Language? ActiveKbLanguage
    {
      get
      {
        // we return a null reference if no knowledgebase is active
        if (this.ActiveSolteniaKbManager == null)
          return null;

        return this.ActiveSolteniaKbManager.GetKbLanguage();
      }
    }

    public void UpdateActiveKbLanguage(Language language)
    {
      #region Validate, Prepare

      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      this.ActiveSolteniaKbManager.UpdateKbLanguage(language);
    }

    /**
     * Exposes the ID of the chronology shown by ChronologyBS at its current
     * position.
     */
    public ChronologyId ActiveChronologyId
    {
      get
      {
        try
        {
          // return without exceptions instead of failing, since in this case it
          // is understandable that no such primary key exists at all
          var dataRowView = (DataRowView)this.ChronologyBS.Current;
          // Current is null when no chronology is listed, and the id is then treated as absent
          // instead of failing.
          if (dataRowView == null)
            return null;

          object id = dataRowView["id"];
          if (Convert.IsDBNull(id) == true)
            return null;

          return new ChronologyId((long)id);
        }
        catch (IndexOutOfRangeException)
        {
          return null;
        }
      }
    }

    public ChronologyColumnId ActiveChronologyColumnId
    {
      get
      {
        try
        {
          // return without exceptions instead of failing, since in this case it
          // is understandable that no such primary key exists at all
          var dataRowView = (DataRowView)this.ChronologyColumnBS.Current;
          if (dataRowView == null)
            return null;

          object id = dataRowView["id"];
          if (Convert.IsDBNull(id) == true)
            return null;

          return new ChronologyColumnId((long)id);
        }
        catch (IndexOutOfRangeException)
        {
          return null;
        }
      }
    }

    public bool ActiveChronologyColumnCanMoveUp
    {
      get
      {
        // Position is 0 for the first column and -1 when the list is empty; both give false.
        return (this.ChronologyColumnBS.Position > 0);
      }
    }

    public bool ActiveChronologyColumnCanMoveDown
    {
      get
      {
        // Example: with 3 columns, positions 0 and 1 can move down and position 2 cannot. An empty
        // list gives false.
        return ((this.ChronologyColumnBS.Position != (this.ChronologyColumnBS.Count - 1)) && (this.ChronologyColumnBS.Count > 0));
      }
    }

    private bool addSolteniaKbManager(SolteniaKbManager solteniaKbManager)
    {
      #region Preparation

      // The manager's own filename is the key, and it must match the filename the caller passed to
      // KbOpen.
      string key = solteniaKbManager.KbFilename;

      // check if a solteniaKbManager for the specified knowledgebase has
      // already added
      if (this.solteniaKbManagerDictionary.ContainsKey(key))
        return false;

      #endregion

      this.solteniaKbManagerDictionary.Add(key, solteniaKbManager);

      return true;
    }

    private bool removeSolteniaKbManager(string key)
    {
      // Callers must already have removed the filename from activationHistory. onActiveKbChanging
      // and OnActiveKbChanged resolve the active manager through this dictionary, so removing the
      // key first would make that lookup throw while the entry is still last in the history.
      return this.solteniaKbManagerDictionary.Remove(key);
    }

    // Inherited from interface, no need to document it further.
    public void Undo()
    {
      #region input validation

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      try
      {
        this.ActiveSolteniaKbManager.Undo();
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Undo operation failed.", e);
      }
    }

    // Inherited from interface, no need to document it further.
    public void Redo()
    {
      #region input validation

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      try
      {
        this.ActiveSolteniaKbManager.Redo();
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Redo operation failed.", e);
      }
    }

    // Inherited from interface, no need to document it further.
    public EventId InsertEvent(EventData eventData)
    {
      #region input validation

      // invalid argument
      if (eventData == null)
        throw new ArgumentNullException("eventData");

      // enforce limitation on number of events stored
      if (this.licenseplan == Licenseplan.Basic && this.ActiveSolteniaKbManager.Events.Count() >= LicenseAdministrator.EventLimitForLicenseplanBasic)
        throw new SolteniaLicenseException("Event limit for licenseplan reached.");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      // The licence check above refuses an insert once the event count reaches the limit (>=),
      // while KbOpen only refuses files above it. A Basic knowledgebase holding exactly the limit
      // therefore opens but accepts no further events.
      try
      {
        // insert event record into database, including event guid and tag
        // records
        return this.ActiveSolteniaKbManager.InsertEvent(eventData);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Insert event operation failed.", e);
      }
    }

    /// <summary>
    /// Copies the given events, with their GUIDs and tags, from the active knowledgebase into
    /// another open one. It returns the result of the target's InsertEvents. On the Basic plan, a
    /// copy that would take the target past the event limit is refused before anything is written.
    /// </summary>
    public long CopyEvents(IEnumerable<EventId> ids, string targetKbFilename)
    {
      #region Input validation

      if (ids == null)
        throw new ArgumentNullException("ids");

      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      SolteniaKbManager targetSolteniaKbManager = this.solteniaKbManagerDictionary[targetKbFilename];
      if (targetSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: Target knowledgebase does not exist");

      // enforce limitation on number of events stored, before anything is written
      ids = ids as IReadOnlyCollection<EventId> ?? ids.ToList();
      if (this.licenseplan == Licenseplan.Basic && targetSolteniaKbManager.GetEventCount() + ids.Count() > LicenseAdministrator.EventLimitForLicenseplanBasic)
        throw new SolteniaLicenseException("Event limit for licenseplan reached.");

      #endregion

      try
      {
        // Select is deferred, so each event is read from the active knowledgebase only as the
        // target's InsertEvents enumerates the sequence. A failure while reading is therefore
        // caught here too, and in every case it is the target knowledgebase that gets shut down.
        return targetSolteniaKbManager.InsertEvents(ids.Select(id => this.GetEventDeep(id).Data));
      }
      catch (Exception e)
      {
        // handle exception by forcing close of the target knowledgebase; NOTE
        // if user continues to use Soltenia, we want him/her to be able to
        // restart the knowledgebase connection; NOTE we try to commit or
        // rollback the transaction, but we close the knowledgebase connection
        // independant from whether this succeeds
        this.EnforceKbEmergencyShutdown(targetSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Copy event operation failed.", e);
      }
    }

    /// <summary>
    /// Merges events across the whole active knowledgebase. The number returned comes straight from
    /// the manager's MergeAllEvents.
    /// </summary>
    public int MergeAllEvents(MergeRequirementOption guidOption)
    {
      #region Input validation

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      // EndCmdSequence runs in finally, so the sequence is closed even when the merge throws.
      this.ActiveSolteniaKbManager.BeginCmdSequence("merge events");
      try
      {
        return this.ActiveSolteniaKbManager.MergeAllEvents(guidOption);
      }
      finally
      {
        this.ActiveSolteniaKbManager.EndCmdSequence();
      }
    }

    // Inherited from interface, no need to document it further.
    public long DeleteEvents(IEnumerable<EventId> eventIds)
    {
      #region input validation

      // invalid argument
      if (eventIds == null)
        throw new ArgumentNullException("eventIds");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      // IMPORTANT Force constant evaluation of the enumerable collection to
      // avoid (1) issues arising from changing evaluations within ongoing
      // execution of the Execute() and Revert() methods and (2) to enable
      // evaluating multiple times within the two methods
      eventIds = eventIds as IReadOnlyCollection<EventId> ?? eventIds.ToList();

      #endregion

      // The whole deletion runs as one command sequence. The finally block ends it on both the
      // normal and the exception path.
      // held in a local: an emergency shutdown below closes this knowledgebase, after which
      // ActiveSolteniaKbManager is another one or null
      var solteniaKbManager = this.ActiveSolteniaKbManager;
      solteniaKbManager.BeginCmdSequence("delete events");
      try
      {
        // NOTE we delete events one by one instead of relying on the cascade
        // delete facility of the db, in order to allow for undoing single
        // command operations without restoring the entire state

        // for each event to be deleted
        long result = 0;
        // eventIds was materialised above, so it is enumerated against a fixed list however long
        // the deletions take.
        foreach (EventId eventId in eventIds)
        {
          // delete all event tags associated with the event
          foreach (EventTagId eventTagId in this.ActiveSolteniaKbManager.GetEventTagIdsByEventId(eventId).ToList())
          {
            // The id lists are copied with ToList before deleting, so the deletions do not alter a
            // sequence that is still being read. Tags, GUIDs and selection entries are removed
            // before the event itself.
            this.ActiveSolteniaKbManager.DeleteEventTag(eventTagId);
          }

          // delete all guids associated with the event
          foreach (EventGuidId eventGuidId in this.ActiveSolteniaKbManager.GetEventGuidIdsByEventId(eventId).ToList())
          {
            this.ActiveSolteniaKbManager.DeleteEventGuid(eventGuidId);
          }

          // delete selection entries associated with the to-be-deleted event
          // NOTE this will also throw an EntryDeleted event
          foreach (SelectionEntryId selectionEntryId in this.ActiveSolteniaKbManager.GetSelectionEntryIdsByEventId(eventId).ToList())
          {
            this.ActiveSolteniaKbManager.DeleteSelectionEntry(selectionEntryId);
          }

          // delete event referenced by row id
          try
          {
            // Only a failure of the event deletion itself triggers the emergency shutdown here.
            // The exception is rethrown unchanged instead of being wrapped.
            this.ActiveSolteniaKbManager.DeleteEvent(eventId);
          }
          catch
          {
            // handle exception by forcing close of knowledgebase; NOTE if user
            // continues to use Soltenia, we want him/her to be able to restart
            // the knowledgebase connection; NOTE we try to commit or rollback
            // the transaction, but we close the knowledgebase connection
            // independant from whether this succeeds
            this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);
            throw;
          }
          // Counts events whose deletion call returned without an exception.
          result += 1;
        }

        return result;
      }
      finally
      {
        solteniaKbManager.EndCmdSequence();
      }
    }

    // Inherited from interface, no need to document it further.
    public void UpdateEvent(EventRecord rec)
    {
      #region input validation

      // invalid argument
      if (rec == null)
        throw new ArgumentNullException("rec");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      try
      {
        this.ActiveSolteniaKbManager.UpdateEvent(rec);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Update event operation failed.", e);
      }
    }

    // Inherited from interface, no need to document it further.
    public void GenerateHtml(ChronologyOutline chronologyOutline, DateTimeFormatter dateTimeFormatter, HtmlRendererOptions options)
    {
      #region Input validation

      if (chronologyOutline == null)
        throw new ArgumentNullException("chronologyOutline");

      if (dateTimeFormatter == null)
        throw new ArgumentNullException("dateTimeFormatter");

      if (options == null)
        throw new ArgumentNullException("options");

      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      this.ActiveSolteniaKbManager.GenerateHtml(chronologyOutline, dateTimeFormatter, options, this.licenseplan == Licenseplan.Basic);
    }

    // Inherited from interface, no need to document it further.
    public void GeneratePdf(ChronologyOutline chronologyOutline, DateTimeFormatter dateTimeFormatter, PdfRendererOptions options)
    {
      #region Input validation

      if (chronologyOutline == null)
        throw new ArgumentNullException("chronologyOutline");

      if (dateTimeFormatter == null)
        throw new ArgumentNullException("dateTimeFormatter");

      if (options == null)
        throw new ArgumentNullException("options");

      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      this.ActiveSolteniaKbManager.GeneratePdf(chronologyOutline, dateTimeFormatter, options, this.licenseplan == Licenseplan.Basic);
    }

    public string GetEventPeriodStr(VagueLocalJulianSecondInterval period, Language eventLanguage, OptionSource formatSource, Language defaultAppLanguage)
    {
      #region Early return

      // A default period gives an empty string before any language is chosen.
      if (period == default(VagueLocalJulianSecondInterval))
        return String.Empty;

      #endregion

      Language applyLanguage;
      switch (formatSource)
      {
        case OptionSource.Application:
          applyLanguage = defaultAppLanguage;
          break;
        case OptionSource.Knowledgebase:
          // With no active knowledgebase, the application language is used.
          applyLanguage = this.ActiveKbLanguage ?? defaultAppLanguage;
          break;
        case OptionSource.Event:
          applyLanguage = eventLanguage;
          break;
        default:
          // Every OptionSource value needs its own case here, or formatting throws.
          throw new NotImplementedException("Missing code for formatting source in SolteniaEngine.GetEventPeriodStr().");
      }

      var formatter = DateTimeFormatterFactory.CreateFormatter(applyLanguage);
      Settings.UserData.ApplyDateTimeFormatSettings(formatter);
      return formatter.PeriodStr(period);
    }

    // Inherited from interface, no need to document it further.
    public long GetEventCount()
    {
      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        return 0;

      return this.ActiveSolteniaKbManager.GetEventCount();
    }

    // Inherited from interface, no need to document it further.
    public EventData FetchEvent(EventId eventId)
    {
      #region input validation

      // invalid argument
      if (eventId == default(EventId))
        throw new ArgumentNullException("eventId");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        return null;

      #endregion

      return this.ActiveSolteniaKbManager.FetchEvent(eventId);
    }

    public EventRecord GetEvent(EventId eventId)
    {
      #region input validation

      // invalid argument
      if (eventId == default(EventId))
        throw new ArgumentNullException("eventId");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        return null;

      #endregion

      return this.ActiveSolteniaKbManager.GetEvent(eventId);
    }

    // Inherited from interface, no need to document it further.
    public EventDeepRecord GetEventDeep(EventId eventId)
    {
      #region input validation

      // invalid argument
      if (eventId == default(EventId))
        throw new ArgumentNullException("eventId");

      #endregion

      var guids = new List<Guid>();
      foreach (EventGuidId eventGuidId in this.ActiveSolteniaKbManager.GetEventGuidIdsByEventId(eventId))
      {
        Guid? g = this.ActiveSolteniaKbManager.GetEventGuidGuidById(eventGuidId);
        // GUIDs that cannot be resolved are left out of the deep record.
        if (g != null)
          guids.Add(g.Value);
      }

      var tags = new List<string>();
      foreach (EventTagId eventTagId in this.ActiveSolteniaKbManager.GetEventTagIdsByEventId(eventId))
      {
        string tag = this.ActiveSolteniaKbManager.GetEventTagTagLabelById(eventTagId);
        // Tags whose label comes back empty are left out of the deep record.
        if (tag != String.Empty)
          tags.Add(tag);
      }

      EventRecord evt = this.ActiveSolteniaKbManager.GetEvent(eventId);

      return new EventDeepRecord(evt.Key, new EventDeepData(evt.Data, guids, tags));
    }

    // Inherited from interface, no need to document it further.
    public EventGuidId InsertEventGuid(EventGuidData data)
    {
      #region input validation

      // invalid argument
      if (data == null)
        throw new ArgumentNullException("data");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      try
      {
        return this.ActiveSolteniaKbManager.InsertEventGuid(data);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Insert event GUID operation failed.", e);
      }
    }

    // Inherited from interface, no need to document it further.
    public void DeleteEventGuid(EventGuidId eventGuidId)
    {
      // NOTE we don't need to validate the input here, as the invalid input
      // path is the same as the knowledgebase impacting code path, which is
      // always executed as a consequence

      try
      {
        this.ActiveSolteniaKbManager.DeleteEventGuid(eventGuidId);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Delete event GUID operation failed.", e);
      }
    }

    // Inherited from interface, no need to document it further.
    public bool AnyCachedEventGuidAnyByEventId(EventId eventId)
    {
      #region input validation

      // invalid argument
      if (eventId == default(EventId))
        throw new ArgumentNullException("eventId");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        return false;

      #endregion

      return this.ActiveSolteniaKbManager.AnyCachedEventGuidByEventId(eventId);
    }

    // Inherited from interface, no need to document it further.
    public EventTagId InsertEventTag(EventTagData data)
    {
      #region input validation

      // invalid argument
      if (data == null)
        throw new ArgumentNullException("data");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      try
      {
        return this.ActiveSolteniaKbManager.InsertEventTag(data);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Insert event tag operation failed.", e);
      }
    }

    // Inherited from interface, no need to document it further.
    public void DeleteEventTag(EventTagId eventTagId)
    {
      // NOTE we don't need to validate the input here, as the invalid input
      // path is the same as the knowledgebase impacting code path, which is
      // always executed as a consequence

      try
      {
        this.ActiveSolteniaKbManager.DeleteEventTag(eventTagId);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Delete event tag operation failed.", e);
      }
    }

    // Inherited from interface, no need to document it further.
    public bool AnyCachedEventTagAnyByEventId(EventId eventId)
    {
      #region input validation

      // invalid argument
      if (eventId == default(EventId))
        throw new ArgumentNullException("eventId");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        return false;

      #endregion

      return this.ActiveSolteniaKbManager.AnyCachedEventTagAnyByEventId(eventId);
    }

    // Inherited from interface, no need to document it further.
    public IEnumerable<string> GetActiveCachedDistinctEventTagsExceptInEventId(EventId eventId)
    {
      #region input validation

      // invalid argument
      if (eventId == default(EventId))
        throw new ArgumentNullException("eventId");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        return Enumerable.Empty<string>();

      #endregion

      return this.ActiveSolteniaKbManager.GetCachedDistinctEventTagsExceptInEventId(eventId);
    }

    // Inherited from interface, no need to document it further.
    public SelectionId TryInsertSelection(SelectionCoreData data)
    {
      #region input validation

      // invalid argument
      if (data == null)
        throw new ArgumentNullException("data");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      // If a selection with the same label already exists we return null
      if (this.FindSelectionIdByLabel(data.SelectionLabel) != null)
        return null;

      try
      {
        // NOTE we don't need more specialized error handling here,
        // as we returned early in all other situations
        return this.ActiveSolteniaKbManager.InsertSelection(data);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);
        
        // relay to client code
        throw new SolteniaKbException("Insert selection operation failed.", e);
      }
    }

    /**
     * Deletes a selection from the database.
     *
     * This function deletes a selection plus chronology columns and selection
     * entries associated with it.
     *
     * @param id The selection ID to delete.
     */
    // Inherited from interface, no need to document it further.
    public void DeleteSelection(SelectionId id)
    {
      // NOTE we don't need to validate the input here, as the invalid input
      // path is the same as the knowledgebase impacting code path, which is
      // always executed as a consequence

      // held in a local, as in DeleteEvents
      var solteniaKbManager = this.ActiveSolteniaKbManager;
      solteniaKbManager.BeginCmdSequence("delete selection");
      try
      {
        // NOTE we delete selection entries and the chronology column one by
        // one instead of relying on the cascade delete facility of the db,
        // in order to allow for undoing single command operations without
        // restoring the entire state

        // delete chronology columns associated with the selection
        // NOTE this will also throw a ColumnRemoved and a SelectionEntryDeleted
        // event requiring some special membership handling
        foreach (var chronologyColumnId in this.ActiveSolteniaKbManager.GetChronologyColumnIdsWithSelectionId(id).ToList())
        {
          this.ActiveSolteniaKbManager.DeleteChronologyColumn(chronologyColumnId);
        }

        // delete all selection entries associated with the to-be-deleted selection
        // (via event index)
        // NOTE this will throw a SelectionEntryDeleted event
        foreach (var selectionEntryId in this.ActiveSolteniaKbManager.GetSelectionEntryIdsBySelectionId(id).ToList())
        {
          this.ActiveSolteniaKbManager.DeleteSelectionEntry(selectionEntryId);
        }

        try
        {
          this.ActiveSolteniaKbManager.DeleteSelection(id);
        }
        catch (Exception e)
        {
          // handle exception by forcing close of knowledgebase; NOTE if user
          // continues to use Soltenia, we want him/her to be able to restart
          // the knowledgebase connection; NOTE we try to commit or rollback the
          // transaction, but we close the knowledgebase connection independant
          // from whether this succeeds
          this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

          // relay to client code
          throw new SolteniaKbException("Delete selection operation failed.", e);
        }
      }
      finally
      {
        solteniaKbManager.EndCmdSequence();
      }
    }

    /**
     * Updates a selection record in the database.
     *
     * Also used for renaming selections.
     *
     * @param rec The selection record data to update.
     *
     * @returns True if the operation was deemed successful, or false if the
     * operation could not be executed due to a name conflict with an existing
     * selection.
     */
    // Inherited from interface, no need to document it further.
    public bool TryUpdateSelection(SelectionCoreRecord rec)
    {
      #region input validation

      if (rec == null)
        throw new ArgumentNullException("rec");

      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      // When no selection carries the label, the record's own key stands in, so the check passes.
      // Keeping the selection's current label also passes. Only a label owned by a different
      // selection returns false.
      SelectionId existingSelectionIdByLabel = this.FindSelectionIdByLabel(rec.Data.SelectionLabel) ?? rec.Key;
      if (existingSelectionIdByLabel != rec.Key)
        return false;

      #endregion

      try
      {
        // NOTE we don't need more specialized error handling here,
        // as we returned early in all other situations
        this.ActiveSolteniaKbManager.UpdateSelection(rec);
        return true;
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Update selection operation failed.", e);
      }
    }

    public bool HasSelection()
    {
      if (this.ActiveSolteniaKbManager == null)
        return false;

      return this.ActiveSolteniaKbManager.HasSelection();
    }

    public SelectionId FindSelectionIdByLabel(string label)
    {
      // Returns null when no knowledgebase is active, so callers cannot tell that case from "label
      // not in use".
      return this.ActiveSolteniaKbManager?.FindSelectionIdByLabel(label) ?? null;
    }

    /**
     * Add multiple events to a a selection in one transaction.
     *
     * @param selectionId The selection ID to add events to.
     *
     * @param eventIds The collection of event IDs to add to the selection.
     *
     * @returns The number of successful additions.
     */
    // Inherited from interface, no need to document it further.
    public long AddToSelection(SelectionId selectionId, IEnumerable<EventId> eventIds)
    {
      #region input validation

      // invalid argument
      if (selectionId == default(SelectionId))
        throw new ArgumentNullException("selectionId");

      // invalid argument
      if (eventIds == null)
        throw new ArgumentNullException("eventIds");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      if (!this.ActiveSolteniaKbManager.GetSelectionExists(selectionId))
        throw new InvalidOperationException("A selection with the specified ID does not exist.");

      #endregion
      
      // held in a local, as in DeleteEvents
      var solteniaKbManager = this.ActiveSolteniaKbManager;
      solteniaKbManager.BeginCmdSequence("add events to selection");
      try
      {
        long counter = 0;

        // add any eventId only once, since a selection works similar to a set,
        // but allow for subsequently deleting all selection entries matching
        // a specific event id
        foreach (var eventId in eventIds)
        {
          try
          {
            // A default SelectionEntryId counts as "not inserted", so the result can be lower than
            // the number of ids passed. eventIds is enumerated only once, which is why it is not
            // copied into a list here.
            SelectionEntryId selectionEntryId = this.ActiveSolteniaKbManager.InsertSelectionEntry(new SelectionEntryData(selectionId, eventId));

            // count operation only if it was actually executed
            if (selectionEntryId != default(SelectionEntryId))
              ++counter;
          }
          catch (Exception e)
          {
            // handle exception by forcing close of knowledgebase; NOTE if user
            // continues to use Soltenia, we want him/her to be able to restart
            // the knowledgebase connection; NOTE we try to commit or rollback the
            // transaction, but we close the knowledgebase connection independant
            // from whether this succeeds
            this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

            // relay to client code
            throw new SolteniaKbException("Insert selection entry operation failed.", e);
          }
        }

        return counter;
      }
      finally
      {
        solteniaKbManager.EndCmdSequence();
      }
    }

    /// <summary>
    /// Removes the given events from one selection as a single command sequence. Returns how many
    /// entries were actually deleted.
    /// </summary>
    public long DeleteSelectionEntries(SelectionId selectionId, IEnumerable<EventId> eventIds)
    {
      #region input validation

      // invalid argument
      if (selectionId == default(SelectionId))
        throw new ArgumentNullException("selectionId");

      // invalid argument
      if (eventIds == null)
        throw new ArgumentNullException("eventIds");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      // IMPORTANT Force constant evaluation of the enumerable collection to
      // avoid (1) issues arising from changing evaluations within ongoing
      // execution of the Execute() and Revert() methods and (2) to enable
      // evaluating multiple times within the two methods
      eventIds = eventIds as IReadOnlyCollection<EventId> ?? eventIds.ToList();

      #endregion

      // held in a local, as in DeleteEvents
      var solteniaKbManager = this.ActiveSolteniaKbManager;
      solteniaKbManager.BeginCmdSequence("delete events from selection");
      try
      {
        // delete any matching selection entries from the database
        long counter = 0;
        foreach (var eventId in eventIds)
        {
          // Only calls that report a deleted entry are counted. Ids with no entry in the selection
          // add nothing.
          try
          {
            // we know at this point that any matching selection entry is supposed to
            // be deleted, as we specifically called this function
            if (this.ActiveSolteniaKbManager.DeleteSelectionEntry(selectionId, eventId))
              ++counter;
          }
          catch (Exception e)
          {
            // handle exception by forcing close of knowledgebase; NOTE if user
            // continues to use Soltenia, we want him/her to be able to restart
            // the knowledgebase connection; NOTE we try to commit or rollback the
            // transaction, but we close the knowledgebase connection independant
            // from whether this succeeds
            this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

            // relay to client code
            throw new SolteniaKbException("Delete selection entry operation failed.", e);
          }
        }

        return counter;
      }
      finally
      {
        solteniaKbManager.EndCmdSequence();
      }
    }

    /**
     * Returns true if a selection entry exists with the specified event ID.
     */
    // Inherited from interface, no need to document it further.
    public bool ExistsSelectionEntryByEventId(EventId eventId)
    {
      #region input validation

      // invalid argument
      if (eventId == default(EventId))
        throw new ArgumentNullException("eventId");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        return false;

      #endregion

      return this.ActiveSolteniaKbManager.ExistsSelectionEntryByEventId(eventId);
    }

    /**
     * Returns true if a selection entry exists with the specified selection
     * ID.
     */
    // Inherited from interface, no need to document it further.
    public bool ExistsSelectionEntryBySelectionId(SelectionId selectionId)
    {
      #region input validation

      // invalid argument
      if (selectionId == default(SelectionId))
        throw new ArgumentNullException("selectionId");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        return false;

      #endregion

      return this.ActiveSolteniaKbManager.ExistsSelectionEntryBySelectionId(selectionId);
    }

    // Inherited from interface, no need to document it further.
    public bool ExistsChronologyColumnWithSelectionId(SelectionId selectionId)
    {
      #region input validation

      // invalid argument
      if (selectionId == default(SelectionId))
        throw new ArgumentNullException("selectionId");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        return false;

      #endregion

      return this.ActiveSolteniaKbManager.ExistsChronologyColumnWithSelectionId(selectionId);
    }

    /// <summary>
    /// Keeps ChronologyColumnBS filtered to the columns of the chronology that ChronologyBS
    /// currently shows. It runs on every change of the current chronology, including the moment a
    /// data source is cleared.
    /// </summary>
    private void ChronologyBS_CurrentChanged(object sender, EventArgs e)
    {
      // special handling: this event is triggered as soon as filtering ends by
      // removing all chronologies from the bindingsource while keeping the
      // same position, in turn triggering the position to be invalid (-1),
      // handled by an exception.

      // set column filter to value currently formatted to indicate no
      // selected chronology
      ChronologyId chronologyId = this.ActiveChronologyId;
      if (chronologyId == default(ChronologyId))
      {
        // Used whenever no chronology is current, as the filter value that stands for no selected
        // chronology. The column list then holds no current chronology's columns.
        this.ChronologyColumnBS.Filter = "chronology_id = -1";
        return;
      }

      // set filter to current chronology's ID
      this.ChronologyColumnBS.Filter = String.Format("chronology_id = {0}", chronologyId.ID);
    }

    // Inherited from interface, no need to document it further.
    public ChronologyId InsertChronology(ChronologyData data)
    {
      #region input validation

      // NOTE we currently do not implement a method to query active
      // knowledgebase status directly, as this is only required functionality
      // here and in querying methods, which are used by ChronologyForm and
      // which will probably be removed from the engine in an upcoming task

      // invalid argument
      if (data == null)
        throw new ArgumentNullException("data");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      // Candidate didn't pass name matching test
      if (this.FindChronologyIdByLabel(data.ChronologyLabel) != null)
        throw new InvalidOperationException("Internal fatal error: Chronology label already exists.");

      #endregion

      try
      {
        // NOTE we don't need more specialized error handling here,
        // as we returned early in all other situations
        return this.ActiveSolteniaKbManager.InsertChronology(data);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);
        
        // relay to client code
        throw new SolteniaKbException("Insert chronology operation failed.", e);
      }
    }

    /**
     * Deletes a chronology from the database.
     *
     * This function deletes a chronology plus chronology columns associated
     * with it.
     */
    // Inherited from interface, no need to document it further.
    public bool DeleteActiveChronology()
    {
      #region input validation

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      // NOTE we don't need input vailidation here, as the input path is the
      // same as the knowledgebase impacting code path, which is always
      // executed as a consequence

      // held in a local, as in DeleteEvents
      var solteniaKbManager = this.ActiveSolteniaKbManager;
      solteniaKbManager.BeginCmdSequence("delete chronology");
      // ActiveChronologyId is read after the sequence has begun. The early return with false still
      // passes through finally, so the sequence is always ended.
      try
      {
        // retrieve the primary key of the database row representing the chronology
        ChronologyId chronologyId = this.ActiveChronologyId;

        // early return
        if (chronologyId == default(ChronologyId))
          return false;

        // NOTE we delete chronology columns one by one instead of relying on
        // the cascade delete facility of the db, in order to allow for
        // undoing single command operations without restoring the entire
        // state

        // delete chronology columns associated with the chronology
        // NOTE this will also throw a ColumnDeleted event
        foreach (var chronologyColumnId in this.ActiveSolteniaKbManager.GetChronologyColumnIdsByChronologyId(chronologyId).ToList())
        {
          this.ActiveSolteniaKbManager.DeleteChronologyColumn(chronologyColumnId);
        }

        try
        {
          this.ActiveSolteniaKbManager.DeleteChronology(chronologyId);
        }
        catch (Exception e)
        {
          // handle exception by forcing close of knowledgebase; NOTE if user
          // continues to use Soltenia, we want him/her to be able to restart
          // the knowledgebase connection; NOTE we try to commit or rollback the
          // transaction, but we close the knowledgebase connection independant
          // from whether this succeeds
          this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);
          
          // relay to client code
          throw new SolteniaKbException("Delete chronology operation failed.", e);
        }

        return true;
      }
      finally
      {
        solteniaKbManager.EndCmdSequence();
      }
    }

    /**
     * Updates the field information for the chronology currently active.
     *
     * As the method implicitly updates chronologies, this function also serves
     * as a renaming function.
     */
    // Inherited from interface, no need to document it further.
    public void UpdateActiveChronology(ChronologyData data)
    {
      #region input validation

      // invalid argument
      if (data == null)
        throw new ArgumentNullException("data");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      // retrieve key of the active chronology
      ChronologyId chronologyId = this.ActiveChronologyId;

      // early return
      if (chronologyId == default(ChronologyId))
        return;

      // If a chronology with the same label already exists we return.
      ChronologyId existingChronologyIdByLabel = this.FindChronologyIdByLabel(data.ChronologyLabel);
      // Finding the active chronology itself under the label is allowed, so saving without
      // renaming still succeeds.
      if ((existingChronologyIdByLabel != default(ChronologyId))
        && (existingChronologyIdByLabel != chronologyId))
      {
        // A label conflict is reported to the user here and the method returns without an
        // exception. InsertChronology throws in the same situation instead.
        MessageBox.Show("Another chronology with this label already exists.");
        return;
      }

      // update chronology in knowledgebase
      try
      {
        this.ActiveSolteniaKbManager.UpdateChronology(new ChronologyRecord(chronologyId, data));
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);
        
        // relay to client code
        throw new SolteniaKbException("Update chronology operation failed.", e);
      }
    }

    // Inherited from interface, no need to document it further.
    public ChronologyOutline GetActiveChronologyOutline()
    {
      #region Validate

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      var chronologyId = this.ActiveChronologyId;
      if (chronologyId == default(ChronologyId))
        return null;

      string headline = this.GetActiveChronologyHeadline();

      // fall back to the knowledgebase language, then to English, if the
      // chronology has no language of its own
      Language language = this.GetActiveChronologyLanguage() ?? this.ActiveKbLanguage ?? Language.English;

      return new ChronologyOutline(headline, language, this.ActiveSolteniaKbManager.GetChronologyColumnOutlineByChronologyId(chronologyId));
    }

    // Inherited from interface, no need to document it further.
    public Language? GetActiveChronologyLanguage()
    {
      // return without exceptions instead of failing, since in this case it
      // is understandable that no such label exists if there are no entries
      // at all
      var chronologyDrv = (DataRowView)this.ChronologyBS.Current;
      if (chronologyDrv == null)
        return null;

      object language = chronologyDrv["language"];

      if (Convert.IsDBNull(language) == true)
        return null;

      return new Language((string)language);
    }

    // Inherited from interface, no need to document it further.
    public string GetActiveChronologyLabel()
    {
      // returning an empty string is consistent with the assumption that no
      // label is assigned to the currently active chronology
      var chronologyDrv = (DataRowView)this.ChronologyBS.Current;
      if (chronologyDrv == null)
        return "";

      object label = chronologyDrv["label"];

      if (Convert.IsDBNull(label) == true)
        return "";

      return ((string)label).Trim();
    }

    // Inherited from interface, no need to document it further.
    public string GetActiveChronologyHeadline()
    {
      // returning an empty string is consistent with the assumption that no
      // headline is assigned to the currently active chronology
      var chronologyDrv = (DataRowView)this.ChronologyBS.Current;
      if (chronologyDrv == null)
        return "";

      object headline = chronologyDrv["headline"];

      if (Convert.IsDBNull(headline) == true)
        return "";

      return ((string)headline).Trim();
    }

    public ChronologyId FindChronologyIdByLabel(string label)
    {
      if (this.ActiveSolteniaKbManager == null)
        return null;

      return this.ActiveSolteniaKbManager.FindChronologyIdByLabel(label);
    }

    // Inherited from interface, no need to document it further.
    public ChronologyColumnId InsertChronologyColumn(ChronologyId chronologyId, IChronologyColumnDataInfo chronologyColumnData)
    {
      #region input validation

      // NOTE we currently do not implement a method to query active
      // knowledgebase status directly, as this is only required functionality
      // here and in querying methods, which are used by ChronologyForm and
      // which will probably be removed from the engine in an upcoming task

      // invalid argument
      if (chronologyId == default(ChronologyId))
        throw new ArgumentNullException("chronologyId");

      // invalid argument
      if (chronologyColumnData == null)
        throw new ArgumentNullException("chronologyColumnData");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      try
      {
        return this.ActiveSolteniaKbManager.InsertChronologyColumn(chronologyId, chronologyColumnData);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Insert chronology column operation failed.", e);
      }
    }

    /**
     * Deletes the chronology column currently being active.
     */
    // Inherited from interface, no need to document it further.
    public bool DeleteActiveChronologyColumn()
    {
      #region input validation

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      #endregion

      // NOTE we don't need to validate the input here, as the invalid input
      // path is the same as the knowledgebase impacting code path, which is
      // always executed as a consequence

      ChronologyColumnId chronologyColumnId = this.ActiveChronologyColumnId;
      // Unlike DeleteActiveChronology, this deletion runs outside a command sequence.
      if (chronologyColumnId == default(ChronologyColumnId))
        return false;

      try
      {
        this.ActiveSolteniaKbManager.DeleteChronologyColumn(chronologyColumnId);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Delete chronology column operation failed.", e);
      }

      return true;
    }

    /**
     * Updates chronology column information for the chronology column
     * currently active.
     */
    // Inherited from interface, no need to document it further.
    public void UpdateActiveChronologyColumn(IChronologyColumnDataInfo chronologyColumnData)
    {
      #region input validation

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        throw new InvalidOperationException("Internal fatal error: No knowledgebase active.");

      var chronologyColumnId = this.ActiveChronologyColumnId;

      // early return
      if (chronologyColumnId == default(ChronologyColumnId))
        return;

      #endregion

      try
      {
        // update chronology column information
        this.ActiveSolteniaKbManager.UpdateChronologyColumn(chronologyColumnId, chronologyColumnData);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Update chronology column operation failed.", e);
      }
    }

    /**
     * Moves up the chronology column currently active.
     *
     * The chronology column switches position with the chronology column
     * whose position precedes the position of this column.
     */
    // Inherited from interface, no need to document it further.
    public void MoveUpActiveChronologyColumn()
    {
      #region input validation

      // This also returns early when ChronologyColumnBS is empty, because its position is then
      // below 1.
      if (!this.ActiveChronologyColumnCanMoveUp)
        return;

      // NOTE we don't need to validate the input further here, as the invalid
      // input path is the same as the knowledgebase impacting code path,
      // which is always executed as a consequence

      #endregion

      // get id of chronology column to move
      ChronologyColumnId chronologyColumnId = this.ActiveChronologyColumnId;

      // get id of chronology column preceding the one to move
      ChronologyColumnId precedingChronologyColumnId = new ChronologyColumnId(((DataRowView)this.ChronologyColumnBS[this.ChronologyColumnBS.Position - 1]).Row.Field<long>("id"));

      try
      {
        // Both ids come from ChronologyColumnBS order, which is filtered to the current
        // chronology. The swap partner is therefore the neighbouring column of that same
        // chronology.
        this.ActiveSolteniaKbManager.SwapPositionChronologyColumn(chronologyColumnId, precedingChronologyColumnId);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Swap chronology column positions operation failed.", e);
      }
    }

    // Inherited from interface, no need to document it further.
    public void MoveDownActiveChronologyColumn()
    {
      #region input validation

      if (!this.ActiveChronologyColumnCanMoveDown)
        return;

      // NOTE we don't need to validate the input further here, as the invalid
      // input path is the same as the knowledgebase impacting code path,
      // which is always executed as a consequence

      #endregion

      // get id of chronology column to move
      ChronologyColumnId chronologyColumnId = this.ActiveChronologyColumnId;

      // get id of chronology column following the one to move
      ChronologyColumnId subsequentChronologyColumnId = new ChronologyColumnId(((DataRowView)this.ChronologyColumnBS[this.ChronologyColumnBS.Position + 1]).Row.Field<long>("id"));

      try
      {
        // Same as in MoveUpActiveChronologyColumn, with the following column as partner.
        this.ActiveSolteniaKbManager.SwapPositionChronologyColumn(chronologyColumnId, subsequentChronologyColumnId);
      }
      catch (Exception e)
      {
        // handle exception by forcing close of knowledgebase; NOTE if user
        // continues to use Soltenia, we want him/her to be able to restart
        // the knowledgebase connection; NOTE we try to commit or rollback the
        // transaction, but we close the knowledgebase connection independant
        // from whether this succeeds
        this.EnforceKbEmergencyShutdown(this.ActiveSolteniaKbManager);

        // relay to client code
        throw new SolteniaKbException("Swap chronology column positions operation failed.", e);
      }
    }

    // Inherited from interface, no need to document it further.
    public bool ExistsChronologyColumnByChronologyId(ChronologyId chronologyId)
    {
      #region input validation

      // invalid argument
      if (chronologyId == default(ChronologyId))
        throw new ArgumentNullException("chronologyId");

      // Knowledgebase not opened
      if (this.ActiveSolteniaKbManager == null)
        return false;

      #endregion

      return this.ActiveSolteniaKbManager.ExistsChronologyColumnByChronologyId(chronologyId);
    }

    /**
     * Returns true if a chronology column for the currently active chronology
     * exists.
     *
     * The function returns false if a chronology column doesn't exist or if
     * no chronology is active.
     */
    public bool ExistsChronologyColumnInActiveChronology()
    {
      // no chronology active
      if (this.ActiveSolteniaKbManager == null)
        return false;

      // Returns false both when no chronology is current and when the current one has no columns.
      ChronologyId chronologyId = this.ActiveChronologyId;
      if (chronologyId == default(ChronologyId))
        return false;

      return this.ActiveSolteniaKbManager.ExistsChronologyColumnByChronologyId(chronologyId);
    }

    /**
     * Queries the data associated with the chronology column currently
     * active.
     */
    // Inherited from interface, no need to document it further.
    public ChronologyColumnData? GetActiveChronologyColumnData()
    {
      var chronologyColumnDRV = (DataRowView)this.ChronologyColumnBS.Current;
      if (chronologyColumnDRV == null)
        return null;

      // selection_id may be NULL in the database; that becomes a null SelectionId instead of a
      // cast failure.
      return new ChronologyColumnData(
          Convert.IsDBNull(chronologyColumnDRV["selection_id"]) == true ? null : new SelectionId((long)chronologyColumnDRV["selection_id"])
        , (string)chronologyColumnDRV["headline"]
        , (bool)chronologyColumnDRV["include_description"]
        , (bool)chronologyColumnDRV["include_note"]);
    }

    /// <summary>
    /// Shows the message and then closes the given knowledgebase through KbClose. That removes it
    /// from activationHistory and the dictionary and raises KbClosed. Afterwards
    /// ActiveSolteniaKbManager returns the previously activated knowledgebase, or null, not the
    /// one that failed.
    /// </summary>
    private void EnforceKbEmergencyShutdown(SolteniaKbManager solteniaKbManager)
    {
      #region Input validation

      if (solteniaKbManager == null)
        throw new ArgumentNullException("solteniaKbManager");

      #endregion

      // inform user
      ShowKbEmergencyShutdownMsg();

      // close database connection; NOTE we don't check the outcome
      KbClose(solteniaKbManager.KbFilename);
    }

    private void ShowKbEmergencyShutdownMsg()
    {
      MessageBox.Show("An attempt to access a knowledgebase failed. In order to prevent data loss or inconsistencies, the connection to the concerned knowledgebase will be closed now. You may try to reopen the connection at any time. Make sure that no other application is simultaneously using this knowledgebase."
        , "Knowledgebase forced shutdown"
        , MessageBoxButtons.OK
        , MessageBoxIcon.Hand);
    }

    //
    // Event triggering functions
    //

    /**
     * Provides functionality for throwing the ProcessingCmdSequence
     * event.
     */
    protected void OnProcessingCmdSequence(SolteniaKbManager solteniaKbManager)
    {
      this.ProcessingCmdSequence?.Invoke(this, new SolteniaKbManagerEventArgs(solteniaKbManager));
    }

    /**
     * Provides functionality for throwing the ProcessedCmdSequence
     * event.
     */
    protected void OnProcessedCmdSequence(SolteniaKbManager solteniaKbManager)
    {
      this.ProcessedCmdSequence?.Invoke(this, new SolteniaKbManagerEventArgs(solteniaKbManager));
    }

    /**
     * Provides functionality for throwing the EventInserted event.
     */
    protected void OnActiveKbEventInserted(EventRecord rec)
    {
      this.EventInserted?.Invoke(this, new EventInsertedEventArgs(rec));
    }

    /**
     * Provides functionality for throwing the EventDeleted event.
     */
    protected void OnActiveKbEventDeleted(EventId id)
    {
      this.EventDeleted?.Invoke(this, new EventDeletedEventArgs(id));
    }

    /**
     * Provides functionality for throwing the EventUpdated event.
     */
    protected void OnActiveKbEventUpdated(EventRecord rec)
    {
      this.EventUpdated?.Invoke(this, new EventUpdatedEventArgs(rec));
    }

    /**
     * Provides functionality for throwing the EventGuidInserted event.
     */
    protected void OnActiveKbEventGuidInserted(EventGuidRecord rec)
    {
      this.EventGuidInserted?.Invoke(this, new EventGuidInsertedEventArgs(rec));
    }

    /**
     * Provides functionality for throwing the EventGuidDeleted event.
     */
    protected void OnActiveKbEventGuidDeleted(EventGuidId id)
    {
      this.EventGuidDeleted?.Invoke(this, new EventGuidDeletedEventArgs(id));
    }

    /**
     * Provides functionality for throwing the EventTagInserted event.
     */
    protected void OnActiveKbEventTagInserted(EventTagRecord rec)
    {
      this.EventTagInserted?.Invoke(this, new EventTagInsertedEventArgs(rec));
    }

    /**
     * Provides functionality for throwing the EventTagDeleted event.
     */
    protected void OnActiveKbEventTagDeleted(EventTagId id)
    {
      this.EventTagDeleted?.Invoke(this, new EventTagDeletedEventArgs(id));
    }

    /**
     * Provides functionality for throwing the SelectionInserted event.
     */
    protected void OnActiveKbSelectionInserted(SelectionRecord rec)
    {
      this.SelectionInserted?.Invoke(this, new SelectionInsertedArgs(rec));
    }

    /**
     * Provides functionality for throwing the SelectionDeleted event.
     */
    protected void OnActiveKbSelectionDeleted(SelectionId id)
    {
      this.SelectionDeleted?.Invoke(this, new SelectionDeletedArgs(id));
    }

    /**
     * Provides functionality for throwing the SelectionUpdated event.
     */
    protected void OnActiveKbSelectionUpdated(SelectionRecord rec)
    {
      this.SelectionUpdated?.Invoke(this, new SelectionUpdatedArgs(rec));
    }

    /**
     * Provides functionality for throwing the SelectionEntryInserted event.
     */
    protected void OnActiveKbSelectionEntryInserted(SelectionEntryRecord rec)
    {
      this.SelectionEntryInserted?.Invoke(this, new SelectionEntryInsertedArgs(rec));
    }

    /**
     * Provides functionality for throwing the SelectionEntryDeleted event.
     */
    protected void OnActiveKbSelectionEntryDeleted(SelectionEntryRecord rec)
    {
      this.SelectionEntryDeleted?.Invoke(this, new SelectionEntryDeletedArgs(rec));
    }

    /**
     * Provides functionality for throwing the GenerateHtmlRequest event.
     */
    private void OnGenerateHtmlRequest(HtmlOutputModel htmlOutputModel)
    {
      this.GenerateHtmlRequest?.Invoke(this, new HtmlOutputModelEventArgs(htmlOutputModel));
    }

    /**
     * Provides functionality for throwing the GeneratePdfRequest event.
     */
    private void OnGeneratePdfRequest(PdfOutputModel pdfOutputModel)
    {
      this.GeneratePdfRequest?.Invoke(this, new PdfOutputModelEventArgs(pdfOutputModel));
    }
  }
}
