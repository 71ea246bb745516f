using System;
using SellaTo.Info.TypedKeys;

namespace SellaTo.LogicTier
{
    /// <summary>
    /// Provides data for the ProcessedCmdSequenceEvent.
    /// </summary>
    public class ProcessedCmdSequenceArgs : EventArgs
    {
        /// <param name="lastUsedChronologyId">
        /// The ID of the selected chronology.
        /// </param>
        /// <param name="lastUsedChronologyColumnId">
        /// The ID of the chronology column most recently selected by the user.
        /// </param>
        public ProcessedCmdSequenceArgs(
            ChronologyId lastUsedChronologyId, ChronologyColumnId lastUsedChronologyColumnId)
        {
            // Either ID may be null; the constructor stores both as given.
            LastUsedChronologyId = lastUsedChronologyId;
            LastUsedChronologyColumnId = lastUsedChronologyColumnId;
        }

        public ChronologyId LastUsedChronologyId { get; }
        public ChronologyColumnId LastUsedChronologyColumnId { get; }
    }
}
