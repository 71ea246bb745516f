/*
 * Phrases a decade in English through chained With calls ending in Render. Compared with
 * IDecadePhraseDeu it lacks AbbreviateDecade and an era designator whitespace option, and its era
 * system type comes from the EraDesignators namespace.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Eng.Calendar.EraDesignators;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    /// <summary>
    /// A scale to expression a decade with a relative number of years.
    /// </summary>
    public interface IDecadePhraseEng
    {
        IDecadeInfo Decade { get; }

        EraSign EraSign { get; }

        bool AbbreviateCentury { get; }

        IDecadePhraseEng WithAbbreviateCentury(bool opt);

        /// <summary>
        /// First-letter case uses the English casing enum, whose default is Lowercase.
        /// </summary>
        CasingStyleEng FirstLetterCase { get; }

        IDecadePhraseEng WithFirstLetterCase(CasingStyleEng casingStyle);

        EraDesignationSystemEng EraDesignationSystem { get; }

        IDecadePhraseEng WithEraDesignationSystem(EraDesignationSystemEng system);

        char EraSeparator { get; }

        IDecadePhraseEng WithEraSeparator(char c);

        int EraDesignatorLimit { get; }

        IDecadePhraseEng WithEraDesignatorLimit(int limit);

        string Render();
    }
}
