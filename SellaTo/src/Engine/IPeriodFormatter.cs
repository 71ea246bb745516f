/*
 * Turns a vague date interval into display text, using the event's language, the source of the
 * format options and the application's default language.
 */
namespace SellaTo.Engine
{
    using SellaTo.Utils;

    public interface IPeriodFormatter
    {
        string GetEventPeriodStr(
           VagueLocalJulianSecondInterval period,
           Language eventLanguage,
           OptionSource formatSource,
           Language defaultAppLanguage);
    }
}
