/*
 * Carries an updated chronology record to event handlers, and the constructor rejects a null
 * record.
 */
using System;
using SellaTo.Info.Compositions;
using SellaTo.Info.TypedKeys;
using SellaTo.Utils;

namespace SellaTo.DataTier {

    public class ChronologyUpdatedArgs : EventArgs {

        public ChronologyUpdatedArgs(ChronologyRecord rec) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }
            Record = rec;
        }

        public ChronologyRecord Record { get; }
        /// <summary>
        /// Like the insert arguments, these shortcuts read through Record on each access and keep
        /// no separate copy of the key, language, label or headline.
        /// </summary>
        public ChronologyId ID => Record.Key;
        public Language Language => Record.Data.Language;
        public string ChronologyLabel => Record.Data.ChronologyLabel;
        public string Headline => Record.Data.Headline;

    }

}
