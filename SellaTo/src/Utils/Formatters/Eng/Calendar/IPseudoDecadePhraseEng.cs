/*
 * English pseudo-decade phrase: like IPseudoDecadePhraseDeu but without a whitespace option,
 * keeping era system, separator and limit, each settable through a With call that returns the
 * interface before Render.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    public interface IPseudoDecadePhraseEng
    {
        IDecadeInfo Decade { get; }

        EraSign EraSign { get; }

        EraDesignators.EraDesignationSystemEng EraDesignationSystem { get; }

        IPseudoDecadePhraseEng WithEraDesignationSystem(EraDesignators.EraDesignationSystemEng system);
        char EraSeparator { get; }

        IPseudoDecadePhraseEng WithEraSeparator(char c);

        int EraDesignatorLimit { get; }

        IPseudoDecadePhraseEng WithEraDesignatorLimit(int limit);

        string Render();
    }
}
