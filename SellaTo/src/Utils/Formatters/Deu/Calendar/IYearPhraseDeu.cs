using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using System.IO.IsolatedStorage;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// A scale to expression a year that has been removed by a decimal factors, i.e. 10 significant denotes the decade the year belongs to.
    /// </summary>
    public interface IYearPhraseDeu
    {
        /// <summary>
        /// Unlike the German decade phrase, this has no casing or abbreviation options, only era
        /// settings.
        /// </summary>
        IYearInfo Year { get; }

        EraSign EraSign { get; }

        EraDesignationSystemDeu EraDesignationSystem { get; }

        IYearPhraseDeu WithEraDesignationSystem(EraDesignationSystemDeu system);

        EraDesignatorWhitespaceDeu EraDesignatorWhitespace { get; }

        IYearPhraseDeu WithEraDesignatorWhitespace(EraDesignatorWhitespaceDeu opt);
        char EraSeparator { get; }

        IYearPhraseDeu WithEraSeparator(char c);

        /// <summary>
        /// Minimum number of years for an era designator, as in IEraDesignatorOptionsDeu.
        /// </summary>
        int EraDesignatorLimit { get; }

        IYearPhraseDeu WithEraDesignatorLimit(int limit);

        string Render();
    }
}
