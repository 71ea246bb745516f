/*
 * Connects the main window's event panels to the engine and, where the user must choose or
 * confirm, shows the dialogs and message boxes of this tier, owned by the window given at
 * construction. Most members hand their arguments straight to the engine. Deleting, editing,
 * merging, copying and adding to a selection first ask the user and call the engine only after an
 * OK or Yes. The add-to-selection prompt reads and then updates
 * JumpToSelectionAfterEventInsertion, so the user's last checkbox choice carries over to the next
 * prompt. Jumping to an event only works once JumpToEventInSelection has been assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SellaTo.Controllers.Events;
using SellaTo.Engine;
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Info.TypedKeys;
using SellaTo.LogicTier;
using SellaTo.Settings;
using SellaTo.Utils;

namespace AlbeRix.GuiTier
{
    /// <summary>
    /// The part of the main window's logic that the engine does not offer: it answers the event
    /// panels by calling the engine and, where the user must choose, the dialogs of this tier.
    /// </summary>
    public class MainFrmController : IEventsTabPanelController, IEventDetailsController, ISolteniaKbQueryable
    {
        private readonly SolteniaEngine engine;
        private readonly IWin32Window owner;

        /// <summary>
        /// Text for each merge option. The dialog lists the KeyValuePairs themselves and is told to
        /// display "Value", and the chosen pair's Key goes to the engine, so these five options are
        /// the only ones the user can pick.
        /// </summary>
        private static readonly Dictionary<MergeRequirementOption, string> MergeRequirementTexts = new Dictionary<MergeRequirementOption, string>
        {
            { MergeRequirementOption.None, "None" },
            { MergeRequirementOption.OneGuidInCommon, "At least one GUID in common" },
            { MergeRequirementOption.OneGuidInCommonOrBothWithoutGuids, "At least one GUID in common, or neither has a GUID" },
            { MergeRequirementOption.AllGuidsInCommon, "All GUIDs in common" },
            { MergeRequirementOption.AllGuidsInCommonOrBothWithoutGuids, "All GUIDs in common, or neither has a GUID" },
        };

        public MainFrmController(SolteniaEngine engine, IWin32Window owner)
        {
            // A missing engine fails here rather than at the first panel call.
            this.engine = engine ?? throw new ArgumentNullException(nameof(engine));
            this.owner = owner;
        }

        /// <summary>
        /// Set once the view model exists, which is created with this controller.
        /// </summary>
        public Func<SelectionId, EventId, bool> JumpToEventInSelection { get; set; }

        /// <summary>
        /// Whether the events added to a selection are shown in it afterwards; kept in the main
        /// window's layout settings.
        /// </summary>
        public bool JumpToSelectionAfterEventInsertion { get; set; }

        #region IAllEventsPanelController and IFilteredEventsPanelController
        public bool HasSelection() => engine.HasSelection();

        public (SelectionId SelectionId, bool JumpToSelection) PromptForSelectionId(IEnumerable<EventId> eventIds)
        {
            // The dialog offers only selections that do not already hold all the events, and it
            // shows each selection by its Label.
            using (var dlg = new ChoiceDlg("Add to Selection", "Add the events to the selection:",
                engine.SelectionsNotContainingAllEventIds(eventIds).Cast<object>(), nameof(Selection.Label), "Show the events in the selection afterwards"))
            {
                // Starts the checkbox at the user's last choice.
                dlg.Checked = JumpToSelectionAfterEventInsertion;
                if (dlg.ShowDialog(owner) != DialogResult.OK)
                {
                    // On cancel the stored choice stays as it was, and callers get a null id that
                    // they must check for.
                    return (null, false);
                }
                // The checkbox choice is stored only on OK, so it becomes the default for the next
                // prompt.
                JumpToSelectionAfterEventInsertion = dlg.Checked;
                // The cast holds because every item passed in came from the engine's selection
                // list.
                return (((Selection)dlg.SelectedItem).Id, dlg.Checked);
            }
        }

        public EventId InsertEvent(EventData eventData) => engine.InsertEvent(eventData);

        /// <summary>
        /// Asks before deleting where the settings' security prompts say so.
        /// </summary>
        public void DeleteEvents(IEnumerable<EventId> eventIds)
        {
            // Materialised because the ids are used by several Any checks, by Count and by the
            // engine call, and a lazy sequence would run once for each.
            var ids = eventIds.ToList();
            // Each condition after the first is checked only when its setting is on, and one
            // matching event is enough. For example, with only the tagged setting on and one of
            // three events tagged, the user is asked.
            var prompt = UserData.SecurityPromptDeleteEventAlways
                || (UserData.SecurityPromptDeleteEventWhenInSelection && ids.Any(engine.ExistsSelectionEntryByEventId))
                || (UserData.SecurityPromptDeleteEventWhenTagged && ids.Any(engine.AnyCachedEventTagAnyByEventId))
                || (UserData.SecurityPromptDeleteEventWhenGuidAttached && ids.Any(engine.AnyCachedEventGuidAnyByEventId));
            // Any answer other than Yes cancels the deletion. With no prompt due, the events are
            // deleted without asking.
            if (prompt && MessageBox.Show(owner, ids.Count == 1 ? "Delete the selected event?" : $"Delete the {ids.Count} selected events?",
                "Delete Events", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            engine.DeleteEvents(ids);
        }

        public void EditEvent(EventId eventId)
        {
            var rec = engine.GetEvent(eventId);
            // The dialog starts from the stored data and language of the event.
            using (var dlg = new EventEditDlg(rec.Data, rec.Data.Language, engine.Licenseplan, engine))
            {
                if (dlg.ShowDialog(owner) == DialogResult.OK)
                {
                    // The edited data is written under the same id, replacing the old data.
                    // Cancelling writes nothing.
                    engine.UpdateEvent(new EventRecord(eventId, dlg.EventData));
                }
            }
        }

        public void MergeDuplicates()
        {
            using (var dlg = new ChoiceDlg("Merge Duplicates", "Merge the events that are equal in all their data and whose GUIDs meet this requirement:",
                MergeRequirementTexts.Cast<object>(), "Value", null))
            {
                if (dlg.ShowDialog(owner) == DialogResult.OK)
                {
                    // The engine returns how many events it merged, and the message reports that
                    // number.
                    var merged = engine.MergeAllEvents(((KeyValuePair<MergeRequirementOption, string>)dlg.SelectedItem).Key);
                    MessageBox.Show(owner, $"{merged} duplicate events merged.", "Merge Duplicates");
                }
            }
        }

        public void CopyEvents(IEnumerable<EventId> eventIds)
        {
            // Only open knowledge bases other than the active one can be targets.
            var targets = engine.KbFilenames.Where(f => f != engine.ActiveKbFilename).ToList();
            // With just the active base open there is nowhere to copy to, so the user is told and
            // no dialog is shown.
            if (targets.Count == 0)
            {
                MessageBox.Show(owner, "Open the knowledge base to copy the events to first.", "Copy Events");
                return;
            }
            using (var dlg = new ChoiceDlg("Copy Events", "Copy the events to the knowledge base:", targets, null, null))
            {
                if (dlg.ShowDialog(owner) == DialogResult.OK)
                {
                    // The chosen item is the target base's file name.
                    engine.CopyEvents(eventIds, (string)dlg.SelectedItem);
                }
            }
        }

        public IEnumerable<EventRecord> GetEvents() => engine.Events;

        public long GetEventCount() => engine.GetEventCount();

        public EventData GetEventDataById(EventId eventid) => engine.GetEventDataById(eventid);

        public long AddToSelection(SelectionId selectionId, IEnumerable<EventId> eventIds) => engine.AddToSelection(selectionId, eventIds);

        /// <summary>
        /// Returns false while the delegate is still unassigned.
        /// </summary>
        public bool TryJumpToEventInSelection(SelectionId selectionId, EventId eventId) =>
            JumpToEventInSelection?.Invoke(selectionId, eventId) ?? false;

        public string GetEventPeriodStr(VagueLocalJulianSecondInterval period, Language eventLanguage, OptionSource formatSource, Language defaultAppLanguage) =>
            engine.GetEventPeriodStr(period, eventLanguage, formatSource, defaultAppLanguage);
        #endregion

        #region IGuidController and ITagController
        public IEnumerable<Tuple<EventGuidId, string>> FetchEventGuids(EventId eventId) => engine.EventGuidsByEventId(eventId);

        public EventGuidId InsertEventGuid(EventGuidData data) => engine.InsertEventGuid(data);

        public void DeleteEventGuid(EventGuidId eventGuidId) => engine.DeleteEventGuid(eventGuidId);

        public IEnumerable<Tuple<EventTagId, string>> FetchEventTags(EventId eventId) => engine.EventTagIdsAndLabelsByEventId(eventId);

        public IEnumerable<string> GetActiveCachedDistinctEventTagsExceptInEventId(EventId eventId) => engine.GetActiveCachedDistinctEventTagsExceptInEventId(eventId);

        public EventTagId InsertEventTag(EventTagData data) => engine.InsertEventTag(data);

        public void DeleteEventTag(EventTagId eventTagId) => engine.DeleteEventTag(eventTagId);
        #endregion

        #region ISolteniaKbQueryable
        /// <summary>
        /// The engine itself answers the queries.
        /// </summary>
        public ISolteniaKbQueries GetSolteniaKbQueries() => engine;
        #endregion
    }
}
