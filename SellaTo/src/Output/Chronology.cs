using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Resources;
using SellaTo.Info.Compositions;
using SellaTo.LogicTier;
using SellaTo.Utils;
using SellaTo.Utils.Formatters;

namespace SellaTo.Output {
  #region Data structure classes for outputting Chronologies.
  /// <summary>
  /// Realises a timeline which can be used to model arbitrary
  /// chronologies depending on the ChronologyPartition
  /// that is passed to its constructor.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1001")]
  public class Chronology {
    private readonly IChronologyPartition partition;
    private List<ChronologyRow> rows;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="headline">A caption for the entire chronology.</param>
    /// <param name="partition">A strategy for establishing how to anchor events into a chronology.</param>
    /// <param name="columns">A collection of columns which represent EventPublicationCollection, which holds data about the events to be published.</param>
    /// <exception cref="ArgumentNullException"> <paramref name="partition"/> is null.</exception>
    public Chronology(IChronologyPartition partition, string headline, params EventPublicationCollection[] columns) {
      // Partition is used on every event in BuildRows, so it must not be null; headline and
      // columns are not checked.
      if (partition == null)
        throw new ArgumentNullException("partition");
      Headline = headline;
      this.partition = partition;
      // Columns keeps the caller's array, so changing that array later changes Columns but not the
      // rows already built.
      Columns = columns;

      // Rows are built once, here; events added to a column afterwards do not show up in Rows.
      BuildRows();
    }

    /// <summary>
    /// Makes one row per distinct standard period across all columns, with one cell per column in
    /// column order. Undated events, and events whose period the partition cannot resolve, share a
    /// single row keyed by null.
    /// </summary>
    private void BuildRows() {
      List<VagueLocalJulianSecondInterval> distinctPeriods =
          Columns.SelectMany(evtCol => evtCol.Events)
              .Select(
                  evt => {
                    // An undated event maps to null, so all undated events end up together in one
                    // null row.
                    if (evt.Data.Date != null)
                      return partition.GetStandardVagueDateRange(evt.Data.Date, evt.Data.Date.Magnitude);
                    return null;
                  })
              .Distinct()
              .OrderBy(period => period)
              .ToList();

      rows = new List<ChronologyRow>();

      foreach (VagueLocalJulianSecondInterval period in distinctPeriods) {
        // A cell always exists for every column, even if it holds no events, so every row has as
        // many cells as there are columns.
        var cells = new List<ChronologyCell>(Columns.Select(evtCol => new ChronologyCell(evtCol.IncludeDescription, evtCol.IncludeNote,
            evtCol.Events.Where(evt => period == null && (evt.Data.Date == null || partition.GetStandardVagueDateRange(evt.Data.Date, evt.Data.Date.Magnitude) == null)
                || evt.Data.Date != null && period != null && partition.IsDirectlyAssignedTo(evt.Data.Date, period)).ToArray())).ToArray());
        rows.Add(new ChronologyRow(period, cells.ToArray()));
      }
    }

    /// <summary>
    /// Gets a string which should be used to describe this <see cref="Chronology"/>.
    /// </summary>
    public string Headline { get; private set; }

    /// <summary>
    /// Gets the collection of data about the collection of events to be published, which represent different columns in a
    /// <see cref="Chronology"/>.
    /// </summary>
    public IEnumerable<EventPublicationCollection> Columns { get; private set; }

    /// <summary>
    /// Gets the rows contained in this <see cref="Chronology"/>.
    /// </summary>
    public IEnumerable<ChronologyRow> Rows {
      get { return rows; }
    }

    /// <summary>
    /// Gets a collection of <see cref="Language"/> objects describing
    /// the collection of languages used on all events in the <see cref="Columns"/>
    /// of this <see cref="Chronology"/>.
    /// </summary>
    public IEnumerable<Language> EventLanguages {
      // Languages are made unique by IETF tag across all columns; for each tag the first Language
      // object met is kept.
      get { return Columns.SelectMany(evtCol => evtCol.EventLanguages).GroupBy(lang => lang.IetfLanguageTag).Select(grp => grp.First()); }
    }
  }

  /// <summary>
  /// A cell in a chronology row which holds event data.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1001")]
  public class ChronologyCell {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="includeDescription">Specifies if this <see cref="ChronologyCell"/> should include the description of
    /// the events in this array.</param>
    /// <param name="includeNote">Specifies if this <see cref="ChronologyCell"/> should include the note of
    /// the events in this array.</param>
    /// <param name="events">A colection of <see cref="EventRecord"/> objects holding inforation about the events to be published.</param>
    public ChronologyCell(bool includeDescription, bool includeNote, params EventRecord[] events) {
      IncludeDescription = includeDescription;
      IncludeNote = includeNote;
      Events = events;
    }

    /// <summary>
    /// Gets a collection of <see cref="EventRecord"/> objects which hold information about the events to be published.
    /// </summary>
    public IEnumerable<EventRecord> Events { get; private set; }

    /// <summary>
    /// Gets a <see cref="bool"/> field indicating if this <see cref="ChronologyCell"/> should include
    /// the decription of the events in this array.
    /// </summary>
    public bool IncludeDescription { get; private set; }

    /// <summary>
    /// Gets a <see cref="bool"/> field indicating if this <see cref="ChronologyCell"/> should include
    /// the note of the events in this array.
    /// </summary>
    public bool IncludeNote { get; private set; }
  }

  /// <summary>
  /// Summarizes presentation settings for a column in a chronology.
  /// </summary>
  [SuppressMessage("Microsoft.Performance", "CA1812", Justification = "This class is created via late binding from ChronologyOutlineForm.")]
  public sealed class ChronologyColumnOutline {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="positionIndex">The column index in the chronology. Zero based column position.</param>
    /// <param name="selectionId">A <see cref="SellaTo.Info.TypedKeys.SelectionId"/> instance
    /// uniquely identifying a user selection of events.</param>
    /// <param name="headline">The column caption.</param>
    /// <param name="includeDescription">Whether to include an event description in the column.</param>
    /// <param name="includeNote">Whether to include an event note in the column.</param>
    public ChronologyColumnOutline(long positionIndex, SellaTo.Info.TypedKeys.SelectionId selectionId, string headline, bool includeDescription,
                                   bool includeNote) {
      // The long value is stored in a nullable property, but this constructor always sets it.
      PositionIndex = positionIndex;
      SelectionId = selectionId;
      // Headline must not be null, or Trim throws NullReferenceException; surrounding white space
      // is removed.
      Headline = headline.Trim();
      IncludeDescription = includeDescription;
      IncludeNote = includeNote;
    }

    /// <summary>
    /// Gets a value indicating the column index in the chronology. Zero based column position.
    /// </summary>
    public long? PositionIndex { get; private set; }

    /// <summary>
    /// Gets a <see cref="SellaTo.Info.TypedKeys.SelectionId"/> instance uniquely identifying a user selection of events.
    /// </summary>
    public SellaTo.Info.TypedKeys.SelectionId SelectionId { get; private set; }

    /// <summary>
    /// Gets the column caption.
    /// </summary>
    public string Headline { get; private set; }

    /// <summary>
    /// Gets a value indicating weather to include an event description in the column.
    /// </summary>
    public bool IncludeDescription { get; private set; }

    /// <summary>
    /// Gets a value indicating whether to include an event note in the column.
    /// </summary>
    public bool IncludeNote { get; private set; }
  }

  /// <summary>
  /// Summarizes how to create a chronology.
  /// </summary>
  [SuppressMessage("Microsoft.Performance", "CA1812", Justification = "This class is created via late binding from ChronologyOutlineForm.")]
  public sealed class ChronologyOutline {
    private readonly List<ChronologyColumnOutline> columns;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="title">The column caption.</param>
    /// <param name="language">An object mapping to the standard language code.</param>
    /// <param name="columns">A collection of columns which represent <see cref="ChronologyColumnOutline"/>
    /// and carries data about how to organize and present the output from the Chronology.</param>
    public ChronologyOutline(string title, Language language, IEnumerable<ChronologyColumnOutline> columns) {
      Title = title;
      Language = language;
      // The columns are copied into a new list, so later changes to the caller's collection do not
      // reach the outline; a null columns argument throws.
      this.columns = new List<ChronologyColumnOutline>(columns);
    }

    /// <summary>
    /// Gets the column caption.
    /// </summary>
    public string Title { get; private set; }

    /// <summary>
    /// Gets an object mapping to the standard language code.
    /// </summary>
    public Language Language { get; private set; }

    /// <summary>
    /// Gets a collection of columns which represent <see cref="ChronologyColumnOutline"/>
    /// and carries data about how to organize and present the output from the Chronology.
    /// </summary>
    public IEnumerable<ChronologyColumnOutline> Columns {
      get { return columns; }
    }
  }

  /// <summary>
  /// A <see cref="ChronologyRow"/> contains a collection of <see cref="ChronologyCell"/> objects realising the
  /// time interval when a set of events occurred.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1001")]
  public class ChronologyRow {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="period">A <see cref="VagueLocalJulianSecondInterval"/> interval describing the
    /// time interval when a set of events occurred.</param>
    /// <param name="cells">A collection of array of <see cref="ChronologyCell"/> objects containing the events to be published.</param>
    public ChronologyRow(VagueLocalJulianSecondInterval period, params ChronologyCell[] cells) {
      // A null period marks the row of undated events.
      Period = period;
      Cells = cells;
    }

    /// <summary>
    /// Gets the time interval of the events in this chronology row.
    /// </summary>
    public VagueLocalJulianSecondInterval Period { get; private set; }

    /// <summary>
    /// Gets a collection of <see cref="ChronologyCell"/> containing events which
    /// are published in this row.
    /// </summary>
    public IEnumerable<ChronologyCell> Cells { get; private set; }
  }

  /// <summary>
  /// Contains an abstract collection of <see cref="EventRecord"/> objects.
  /// It is meant to represent one column in a <see cref="Chronology"/> object,
  /// including the events to be published.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1001")]
  public abstract class EventPublicationCollection {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="solteniaKbInfo"><see cref="ISolteniaKbInfo"/> instance referencing the
    /// Soltenia knowledge base.</param>
    /// <param name="headline">A caption for this <see cref="EventPublicationCollection"/>.</param>
    /// <param name="includeDescription">Include the description or not.</param>
    /// <param name="includeNote">Include the notes or not.</param>
    /// <exception cref="ArgumentNullException"> <paramref name="solteniaKbInfo"/> is null.</exception>
    public EventPublicationCollection(ISolteniaKbInfo solteniaKbInfo, string headline, bool includeDescription, bool includeNote) {
      if (solteniaKbInfo == null)
        throw new ArgumentNullException("solteniaKbInfo");
      SolteniaKbInfo = solteniaKbInfo;
      Headline = headline;
      IncludeDescription = includeDescription;
      IncludeNote = includeNote;
    }

    /// <summary>
    /// Gets an instance of <see cref="ISolteniaKbInfo"/> representing
    /// the Soltenia knowledge base.
    /// </summary>
    protected ISolteniaKbInfo SolteniaKbInfo { get; private set; }

    /// <summary>
    /// Gets a collection of <see cref="EventRecord"/> objects which hold information
    /// about the events to be published.
    /// </summary>
    public abstract IEnumerable<EventRecord> Events { get; }

    /// <summary>
    /// Gets a string which should be used to describe this <see cref="EventPublicationCollection"/>.
    /// </summary>
    public string Headline { get; private set; }

    /// <summary>
    /// Gets a value indicating whether to include the event description as part of
    /// the material to be published.
    /// </summary>
    public bool IncludeDescription { get; private set; }

    /// <summary>
    /// Gets a value indicating whether to include the event note as part of
    /// the material to be published.
    /// </summary>
    public bool IncludeNote { get; private set; }

    /// <summary>
    /// Gets a collection of <see cref="Language"/> objects describing
    /// the collection of languages used on all events in this collection.
    /// </summary>
    public IEnumerable<Language> EventLanguages {
      // Same de-duplication as Chronology.EventLanguages: one Language per IETF tag, the first one
      // found. Every event needs a non-null Language.
      get { return Events.Select(evt => evt.Data.Language).GroupBy(lang => lang.IetfLanguageTag).Select(grp => grp.First()); }
    }
  }

  /// <summary>
  /// Contains an collection of <see cref="EventRecord"/> objects which represent
  /// all the events currently in the Soltenia knowledge base.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1001")]
  public class EverythingEventPublicationCollection : EventPublicationCollection {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="solteniaKbInfo"><see cref="ISolteniaKbInfo"/> instance referencing the
    /// Soltenia knowledge base.</param>
    /// <param name="headline">A caption for this <see cref="EventPublicationCollection"/>.</param>
    /// <param name="includeDescription">Include the description or not.</param>
    /// <param name="includeNote">Include the notes or not.</param>
    public EverythingEventPublicationCollection(ISolteniaKbInfo solteniaKbInfo, string headline, bool includeDescription, bool includeNote)
        : base(solteniaKbInfo, headline, includeDescription, includeNote) {}

    /// <summary>
    /// Gets a collection of <see cref="EventRecord"/> objects with all the events
    /// registered in the Soltenia knowledge base.
    /// </summary>
    public override IEnumerable<EventRecord> Events {
      // This is read again each time Events is enumerated, so it shows the knowledge base as it is
      // at that moment.
      get { return SolteniaKbInfo.Events; }
    }
  }

  /// <summary>
  /// Contains an collection of <see cref="EventRecord"/> objects which reference
  /// the user selection of events from the selection finder.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1001")]
  public class SelectionEventPublicationCollection : EventPublicationCollection {
    private readonly SellaTo.Info.TypedKeys.SelectionId selectionId;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="solteniaKbInfo"><see cref="ISolteniaKbInfo"/> instance referencing the
    /// Soltenia knowledge base.</param>
    /// <param name="selectionId">A <see cref="SellaTo.Info.TypedKeys.SelectionId"/> instance
    /// uniquely identifying a user selection of events.</param>
    /// <param name="headline">A caption for this <see cref="EventPublicationCollection"/>.</param>
    /// <param name="includeDescription">Include the description or not.</param>
    /// <param name="includeNote">Include the notes or not.</param>
    public SelectionEventPublicationCollection(ISolteniaKbInfo solteniaKbInfo, SellaTo.Info.TypedKeys.SelectionId selectionId, string headline,
                                               bool includeDescription, bool includeNote) : base(solteniaKbInfo, headline, includeDescription, includeNote) {
      // The id is required because every read of Events queries the selection with it.
      if (selectionId == null)
        throw new ArgumentNullException("selectionId");

      this.selectionId = selectionId;
    }

    /// <summary>
    /// Gets a collection of <see cref="EventRecord"/> objects with all the events
    /// belonging to the user selection.
    /// </summary>
    public override IEnumerable<EventRecord> Events {
      // Membership is looked up on each enumeration instead of being stored when the collection is
      // built.
      get { return SolteniaKbInfo.EventsInSelection(selectionId); }
    }
  }

  #endregion
}
