/*
 * Carries an updated event record to event handlers, with a non-null check on the record in the
 * constructor.
 */
using System;
using SellaTo.Info.Compositions;
using SellaTo.Info.TypedKeys;
using SellaTo.Utils;

namespace SellaTo.DataTier {

    public class EventUpdatedEventArgs : EventArgs {

        public EventUpdatedEventArgs(EventRecord rec) {
            if (rec == null) {
                throw new ArgumentNullException(nameof(rec));
            }
            Record = rec;
        }

        public EventRecord Record { get; }
        /// <summary>
        /// These shortcuts read through Record on each access, so handlers see the record's current
        /// event key, language, texts and date interval.
        /// </summary>
        public EventId EventId => Record.Key;
        public Language Language => Record.Data.Language;
        public string EventLabel => Record.Data.EventLabel;
        public string Description => Record.Data.Description;
        public string Note => Record.Data.Note;
        public VagueLocalJulianSecondInterval Date => Record.Data.Date;

    }

}
