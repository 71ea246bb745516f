/*
 * Pairs an EventId key with EventData and exposes both through IEventTableView, so table code
 * reads id, language, label and date from one object.
 */
namespace SellaTo.Info.Compositions
{
    using SellaTo.Info.Data;
    using SellaTo.Info.TypedKeys;
    using SellaTo.Info.Views;

    public sealed class EventRecord : Composition<EventId, EventData>, IEventTableView
	{
		public EventRecord(EventId key, EventData data) : base(key, data) { }

		#region Implementation of IEventTableView
		/// <summary>
		/// The id comes from the key; the other three members read the data.
		/// </summary>
		EventId           IEventTableView.EventId              => this.Key;
		Utils.Language    IEventTableView.EventLanguage        => this.Data.Language;
		string            IEventTableView.EventLabel           => this.Data.EventLabel;
		Utils.VagueLocalJulianSecondInterval IEventTableView.EventDate => this.Data.Date;
		#endregion
	}
}
