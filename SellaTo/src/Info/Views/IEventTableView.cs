/*
 * A read-only table row for one event: id, language, label and vague date interval, which are the
 * values a period formatter takes.
 */
namespace SellaTo.Info.Views
{
    using SellaTo.Info.TypedKeys;
    using SellaTo.Utils;

    public interface IEventTableView
    {
        EventId EventId { get; }

        Language EventLanguage { get; }

        string EventLabel { get; }

        VagueLocalJulianSecondInterval EventDate { get; }
    }
}
