using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    /// <summary>
    /// A scale to expression a year that has been removed by a decimal factors, i.e. 10 significant denotes the decade the year belongs to.
    /// </summary>
    public interface IYearPhraseEng
    {
        /// <summary>
        /// EraSign sits beside Year here and also on IYearInfo, and the contract does not require
        /// the two to agree.
        /// </summary>
        IYearInfo Year { get; }

        EraSign EraSign { get; }

        EraDesignators.EraDesignationSystemEng EraDesignationSystem { get; }

        IYearPhraseEng WithEraDesignationSystem(EraDesignators.EraDesignationSystemEng system);
        char EraSeparator { get; }

        IYearPhraseEng WithEraSeparator(char c);

        int EraDesignatorLimit { get; }

        IYearPhraseEng WithEraDesignatorLimit(int limit);

        string Render();
    }
}
