/*
 * Formats a unit as German text. The German ordinal from ToStringAbsOrd is followed by a space and
 * either "Jahrzehntausend" or "Jztsd.". ApplyEraDesignator then leaves that text as it is,
 * prefixes a minus, or appends the separator and an era term.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Ordinal;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    internal static class DecamillenniumUnitDeuExt
    {
        public static string RenderDeu(this DecamillenniumUnit decamillenniumUnit, bool abbreviate, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            if (decamillenniumUnit == null) throw new ArgumentNullException(nameof(decamillenniumUnit));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));

            string ts;
            // The flag changes only the suffix word; the ordinal part is built the same way in
            // both branches.
            if (abbreviate)
            {
                ts
                    = decamillenniumUnit.ToStringAbsOrd(OrdLanguages.German) // x000 x000 Jahrzehntausend
                    + " Jztsd."; //abbreviation of Jahrzehntausend --> "Jztsd."
            }
            else
            {
                ts
                    = decamillenniumUnit.ToStringAbsOrd(OrdLanguages.German) // x000 x000 Jahrzehntausend
                    + " Jahrzehntausend";
            }
            // If the unit's UseEraDesignator check against the limit fails, Absolute is passed
            // instead of the caller's system, and the text comes back unchanged.
            return ts.ApplyEraDesignator(
                decamillenniumUnit.EraSign,
                decamillenniumUnit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit) ? eraDesignatorOptions.EraDesignationSystem : EraDesignationSystemDeu.Absolute,
                eraDesignatorOptions.EraDesignatorWhitespace,
                eraDesignatorOptions.EraSeparator);
        }
    }
}
