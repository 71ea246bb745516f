using System;
using SellaTo.Controllers.Events;
using SellaTo.Info.TypedKeys;
using SellaTo.Presenters.Guids;
using SellaTo.Presenters.Orchestration;
using AlraVia.GuiTier.Orchestration;
using SellaTo.Presenters.Tags;
using AlraVia.GuiTier.Tags;
using SellaTo.Utils;
using AlraVia.GuiTier.Guids;
using Data = SellaTo.Info.Data;

namespace AlraVia.GuiTier.Events;

/// <summary>
///   Represents a container for a read-only event details in a WPF application.
///   Parent container for <see cref="GuidDataGridEditPanelViewModel"/>, <see cref="TagDataGridEditPanelViewModel"/>,
///   <see cref="EventFinderPanelViewModel"/>.
/// </summary>
public sealed class EventDetailsPanelViewModel : BaseViewModel, IDisposable
{
    /// <summary>   Queries. </summary>
    private readonly IEventFinderQueries queries;

    /// <summary>   Controller. </summary>
    private readonly IEventDetailsController controller;

    /// <summary>   Identifier for the event. </summary>
    private EventId eventId;

    /// <summary>   The date. </summary>
    private VagueLocalJulianSecondInterval date;

    /// <summary>   The displayed date. </summary>
    private string displayedDate = string.Empty;

    /// <summary>   The event label. </summary>
    private string eventLabel = string.Empty;

    /// <summary>   The language. </summary>
    private string language = string.Empty;

    /// <summary>   The description. </summary>
    private string description = string.Empty;

    /// <summary>   The note. </summary>
    private string note = string.Empty;

    /// <summary>   The event label group box header. </summary>
    private string eventLabelGroupBoxHeader = "Label";

    /// <summary>   The event description group box header. </summary>
    private string eventDescriptionGroupBoxHeader = "Description";

    /// <summary>   The event notes group box header. </summary>
    private string eventNotesGroupBoxHeader = "Notes";

    /// <summary>   The tags tab item header. </summary>
    private string tagsTabItemHeader = "Tags";

    /// <summary>   The guids tab item header. </summary>
    private string guidsTabItemHeader = "GUIDs";

    /// <summary>   Initialises a new instance of the &lt;see cref="EventDetailsPanelViewModel"/&gt; class. </summary>
    /// <exception cref="ArgumentNullException">   Thrown when one or more required arguments are null. </exception>
    /// <param name="queries">                 The queries.        </param>
    /// <param name="controller">              The controller.     </param>
    /// <param name="eventFinderController">   Controller for the event finder.   </param>
    /// <param name="guidPresenter">           The GUID presenter. </param>
    /// <param name="tagPresenter">            The tag presenter.  </param>
    /// <param name="eventFinderPresenter">    The event finder presenter.   </param>
    /// <param name="eventsTabPanelViewModelPresenter"> The events tab panel viewmodel presenter. </param>
    public EventDetailsPanelViewModel(IEventFinderQueries queries, IEventDetailsController controller,
        IEventFinderController eventFinderController, IGuidPresenter guidPresenter, ITagPresenter tagPresenter,
        IEventFinderPresenter eventFinderPresenter, IEventsTabPanelViewModelPresenter eventsTabPanelViewModelPresenter)
    {
        // Every argument is checked before any field is set, so a null argument leaves no child
        // panel built.
        if (queries == null)
            throw new ArgumentNullException("queries");

        if (controller == null)
            throw new ArgumentNullException("controller");

        if (eventFinderController == null)
            throw new ArgumentNullException("eventFinderController");

        if (guidPresenter == null)
            throw new ArgumentNullException("guidPresenter");

        if (tagPresenter == null)
            throw new ArgumentNullException("tagPresenter");

        if (eventFinderPresenter == null)
            throw new ArgumentNullException("eventFinderPresenter");

        if (eventsTabPanelViewModelPresenter == null)
            throw new ArgumentNullException("eventsTabPanelViewModelPresenter");

        this.queries = queries;
        this.controller = controller;

        // The three child panels are built once and kept for the life of this panel; SetEvent only
        // changes which event they show.
        GuidDataGridEditPanelViewModel = new(controller, guidPresenter);
        TagDataGridEditPanelViewModel = new(controller, tagPresenter);
        EventFinderPanelViewModel = new(queries, eventFinderController, eventFinderPresenter,
            eventsTabPanelViewModelPresenter);
    }

    /// <summary>   Finaliser. </summary>
    ~EventDetailsPanelViewModel()
    {
        // Runs the same path as Dispose, so the child panels are released even when Dispose is
        // never called.
        Dispose();
    }

    /// <summary>   Releases the resources used by this <see cref="EventDetailsPanelViewModel" />. </summary>
    public void Dispose()
    {
        // The flag makes repeated calls do nothing, whether they come from code or from the
        // finaliser.
        if (IsDisposed == false)
        {
            // The null checks matter when the finaliser runs on an instance whose constructor
            // threw before the child panels were set.
            GuidDataGridEditPanelViewModel?.Dispose();
            TagDataGridEditPanelViewModel?.Dispose();
            EventFinderPanelViewModel?.Dispose();
            IsDisposed = true;
            // After an explicit call the finaliser has nothing left to do, so it is taken off the
            // finalisation queue.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>   Value indicating whether this object is disposed. </summary>
    public bool IsDisposed { get; private set; }

    /// <summary>   Gets the GUID data grid edit panel viewmodel. </summary>
    public GuidDataGridEditPanelViewModel GuidDataGridEditPanelViewModel { get; }

    /// <summary>   Gets the tag data grid edit panel viewmodel. </summary>
    public TagDataGridEditPanelViewModel TagDataGridEditPanelViewModel { get; }

    /// <summary>   Gets the event finder panel viewmodel. </summary>
    public EventFinderPanelViewModel EventFinderPanelViewModel { get; }

    /// <summary>   Sets an event. </summary>
    /// <param name="eventId">  Identifier for the event. </param>
    public void SetEvent(EventId? eventId)
    {
        // A null identifier skips the lookup, so every field below falls back to its empty value.
        Data.EventData? eventData = eventId is not null
            ? queries.GetSolteniaKbQueries().GetEventDataById(eventId)
            : null;

        // Date must be set before DisplayedDate, because the formatter reads the Date property
        // rather than the local data.
        EventId = eventId;
        Date = eventData?.Date;
        // With no event, the date text is formatted in the app default language, which is also the
        // fallback passed last.
        DisplayedDate = controller.GetEventPeriodStr(Date, eventData?.Language
            ?? SellaTo.Settings.UserData.AppDefaultLanguage, SellaTo.Settings.UserData.DisplayDateTimeFormatSource,
            SellaTo.Settings.UserData.AppDefaultLanguage);
        EventLabel = eventData?.EventLabel ?? string.Empty;
        // Language stays empty, rather than showing a default, when no event is chosen.
        Language = eventData?.Language.ToString() ?? string.Empty;
        Description = eventData?.Description ?? string.Empty;
        Note = eventData?.Note ?? string.Empty;

        // The child panels get the same identifier last, so they follow the same event, or none
        // when it is null.
        GuidDataGridEditPanelViewModel.EventId = eventId;
        TagDataGridEditPanelViewModel.EventId = eventId;
        EventFinderPanelViewModel.EventId = eventId;
    }

    /// <summary>   Gets the identifier of the event. </summary>
    public EventId? EventId { get => eventId; private set => SetProperty(ref eventId, value); }

    /// <summary>   Gets the event date. </summary>
    public VagueLocalJulianSecondInterval? Date { get => date; private set => SetProperty(ref date, value); }

    /// <summary>   Gets the displayed date. </summary>
    public string DisplayedDate { get => displayedDate; private set => SetProperty(ref displayedDate, value); }

    /// <summary>   Gets the event label. </summary>
    public string EventLabel { get => eventLabel; private set => SetProperty(ref eventLabel, value); }

    /// <summary>   Gets the language. May be empty. </summary>
    public string Language { get => language; private set => SetProperty(ref language, value); }

    /// <summary>   Gets the event description. </summary>
    public string Description { get => description; private set => SetProperty(ref description, value); }

    /// <summary>   Gets the note. </summary>
    public string Note { get => note; private set => SetProperty(ref note, value); }

    /// <summary>   Gets or sets the event label group box header. </summary>
    public string EventLabelGroupBoxHeader
    {
        get => eventLabelGroupBoxHeader;
        set => SetProperty(ref eventLabelGroupBoxHeader, value);
    }

    /// <summary>   Gets or sets the event description group box header. </summary>
    public string EventDescriptionGroupBoxHeader
    {
        get => eventDescriptionGroupBoxHeader;
        set => SetProperty(ref eventDescriptionGroupBoxHeader, value);
    }

    /// <summary>   Gets or sets the event notes group box header. </summary>
    public string EventNotesGroupBoxHeader { get => eventNotesGroupBoxHeader; set => SetProperty(ref eventNotesGroupBoxHeader, value); }

    /// <summary>   Gets or sets the tags tab item header. </summary>
    public string TagsTabItemHeader { get => tagsTabItemHeader; set => SetProperty(ref tagsTabItemHeader, value); }

    /// <summary>   Gets or sets the identifiers tab item header. </summary>
    public string GuidsTabItemHeader { get => guidsTabItemHeader; set => SetProperty(ref guidsTabItemHeader, value); }
}
