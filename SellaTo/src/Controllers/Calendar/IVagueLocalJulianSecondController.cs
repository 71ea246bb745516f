/*
 * A get and set pair for one VagueLocalJulianSecond value held by the implementer.
 */
namespace SellaTo.Controllers.Calendar
{
    using SellaTo.Utils;

    public interface IVagueLocalJulianSecondController
    {
        VagueLocalJulianSecond GetVagueLocalJulianSecondDate();

        void SetVagueLocalJulianSecondDate(VagueLocalJulianSecond value);
    }
}
