/*
 * Holds twelve flags that decide when a confirmation prompt is requested for deleting events,
 * selections and chronologies, or for removing tags, GUIDs, selection entries and chronology
 * columns. The constructor fixes all flags and get-only properties expose them. Default is a
 * preset instance built once during type initialization.
 */
namespace SellaTo.Settings
{
    /// <summary>
    /// Diese Klasse ist seit 14.11.2016 nicht mehr mutable, jede Änderung der Einstellungen muss durch einen neuen Eintrag in der Datenbank getätigt werden.
    /// </summary>
    public sealed class SecurityPromptsConfigs
    {
        /// <summary>
        /// The parameters are grouped as four event-deletion flags, then tag and GUID removal, then
        /// three selection flags, then three chronology flags. All are bools, so any reordering by
        /// a caller compiles and silently reassigns prompts.
        /// </summary>
        public SecurityPromptsConfigs(
            bool securityPromptDeleteEventAlways,
            bool securityPromptDeleteEventWhenInSelection,
            bool securityPromptDeleteEventWhenTagged,
            bool securityPromptDeleteEventWhenGuidAttached,
            bool securityPromptRemoveTagFromEvent,
            bool securityPromptRemoveGuidFromEvent,
            bool securityPromptDeleteSelectionAlways,
            bool securityPromptDeleteSelectionWhenNotEmpty,
            bool securityPromptRemoveEventFromSelection,
            bool securityPromptDeleteChronologyAlways,
            bool securityPromptDeleteChronologyWhenNotEmpty,
            bool securityPromptRemoveColumnFromChronology)
        {
            SecurityPromptDeleteEventAlways = securityPromptDeleteEventAlways;
            SecurityPromptDeleteEventWhenInSelection = securityPromptDeleteEventWhenInSelection;
            SecurityPromptDeleteEventWhenTagged = securityPromptDeleteEventWhenTagged;
            SecurityPromptDeleteEventWhenGuidAttached = securityPromptDeleteEventWhenGuidAttached;
            SecurityPromptRemoveTagFromEvent = securityPromptRemoveTagFromEvent;
            SecurityPromptRemoveGuidFromEvent = securityPromptRemoveGuidFromEvent;
            SecurityPromptDeleteSelectionAlways = securityPromptDeleteSelectionAlways;
            SecurityPromptDeleteSelectionWhenNotEmpty = securityPromptDeleteSelectionWhenNotEmpty;
            SecurityPromptRemoveEventFromSelection = securityPromptRemoveEventFromSelection;
            SecurityPromptDeleteChronologyAlways = securityPromptDeleteChronologyAlways;
            SecurityPromptDeleteChronologyWhenNotEmpty = securityPromptDeleteChronologyWhenNotEmpty;
            SecurityPromptRemoveColumnFromChronology = securityPromptRemoveColumnFromChronology;
        }

        /// <summary>
        /// Only positions two, eight and eleven are true, which enables DeleteEventWhenInSelection,
        /// DeleteSelectionWhenNotEmpty and DeleteChronologyWhenNotEmpty. Every Always flag and
        /// every removal flag starts false.
        /// </summary>
        public static SecurityPromptsConfigs Default = new SecurityPromptsConfigs(
                        false,
                        true,
                        false,
                        false,
                        false,
                        false,
                        false,
                        true,
                        false,
                        false,
                        true,
                        false);


        /// <summary>
        /// Each Always flag is a separate boolean from its conditional siblings below; this class
        /// stores them side by side and does not combine them.
        /// </summary>
        public bool SecurityPromptDeleteEventAlways { get; }

        public bool SecurityPromptDeleteEventWhenInSelection { get; }

        public bool SecurityPromptDeleteEventWhenTagged { get; }

        public bool SecurityPromptDeleteEventWhenGuidAttached { get; }

        public bool SecurityPromptRemoveTagFromEvent { get; }

        public bool SecurityPromptRemoveGuidFromEvent { get; }

        public bool SecurityPromptDeleteSelectionAlways { get; }

        public bool SecurityPromptDeleteSelectionWhenNotEmpty { get; }

        public bool SecurityPromptRemoveEventFromSelection { get; }

        public bool SecurityPromptDeleteChronologyAlways { get; }

        public bool SecurityPromptDeleteChronologyWhenNotEmpty { get; }

        public bool SecurityPromptRemoveColumnFromChronology { get; }
    }
}
