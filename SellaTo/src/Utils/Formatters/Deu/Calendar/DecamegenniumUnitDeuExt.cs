using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using UnitDecamegenniumEra = SellaTo.Utils.Datetime.Calendar.Timescale.Moment.DecamegenniumUnit;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> Extension methods to <see cref="DecamegenniumUnit"/> objects, providing
    /// representations of decamegennia and their respective era designators as
    /// far as is practical using the German Language rules of written style. </para>
    /// </summary>
    internal static class DecamegenniumUnitDeuExt
    {

        #region Extension Methods

        /// <summary>
        /// <para> A method to represent a <see cref="DecamegenniumUnit"/> and its era designator as
        /// a German language phrase. </para>
        /// </summary>
        public static string RenderDeu(this UnitDecamegenniumEra decamegenniumUnit, bool abbreviate, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {

            if (decamegenniumUnit == null)
            {
                throw new ArgumentNullException(nameof(decamegenniumUnit));

            }
            if (eraDesignatorOptions == null)
            {
                throw new ArgumentNullException(nameof(eraDesignatorOptions));

            }

            // The absolute ordinal is used, so the sign reaches the output only through the era
            // designator.
            string text;
            if (abbreviate)
            {
                text = $"{decamegenniumUnit.ToStringAbsOrd(OrdLanguages.German)} Jzmio.";
            }
            else
            {
                text = $"{decamegenniumUnit.ToStringAbsOrd(OrdLanguages.German)} Jahrzehnmillion";
            }

            // When the limit rules out a designator, Absolute is passed, so no era text is added.
            return TimescaleUnitDeuExt.ApplyEraDesignator(text, decamegenniumUnit.EraSign, decamegenniumUnit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit) ? eraDesignatorOptions.EraDesignationSystem : EraDesignationSystemDeu.Absolute, eraDesignatorOptions.EraDesignatorWhitespace, eraDesignatorOptions.EraSeparator);

        }

        #endregion Extension Methods
    }
}
