/*
 * Phrases a decade in German with only era options: unlike IDecadePhraseDeu it has no century or
 * decade abbreviation and no first-letter case, and each With call returns the interface so
 * settings chain before Render.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    public interface IPseudoDecadePhraseDeu
    {
        IDecadeInfo Decade { get; }

        EraSign EraSign { get; }

        EraDesignationSystemDeu EraDesignationSystem { get; }

        IPseudoDecadePhraseDeu WithEraDesignationSystem(EraDesignationSystemDeu system);

        EraDesignatorWhitespaceDeu EraDesignatorWhitespace { get; }

        IPseudoDecadePhraseDeu WithEraDesignatorWhitespace(EraDesignatorWhitespaceDeu opt);
        
        char EraSeparator { get; }

        IPseudoDecadePhraseDeu WithEraSeparator(char c);

        int EraDesignatorLimit { get; }

        IPseudoDecadePhraseDeu WithEraDesignatorLimit(int limit);

        string Render();
    }
}
