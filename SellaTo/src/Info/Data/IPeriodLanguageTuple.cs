/*
 * A read-only pairing of a vague date interval with its language.
 */
namespace SellaTo.Info.Data
{
    using SellaTo.Utils;

    public interface IPeriodLanguageTuple
    {
        VagueLocalJulianSecondInterval Period { get; }

        Language Language { get; }
    }
}
