using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using UnitDecagigenniumEra = SellaTo.Utils.Datetime.Calendar.Timescale.Moment.DecagigenniumUnit;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> Extension methods to <see cref="DecagigenniumUnit"/> objects, providing
    /// representations of decagigennia and their respective era designators as
    /// far as is practical using the German Language rules of written style. </para>
    /// </summary>
    internal static class DecagigenniumUnitDeuExt
    {

        #region Extension Methods

        /// <summary>
        /// <para> A method to represent a <see cref="DecagigenniumUnit"/> and its era designator as
        /// a German language phrase. </para>
        /// </summary>
        public static string RenderDeu(this UnitDecagigenniumEra decagigenniumUnit, bool abbreviate, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {

            if (decagigenniumUnit == null)
            {
                throw new ArgumentNullException(nameof(decagigenniumUnit));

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
                text = $"{decagigenniumUnit.ToStringAbsOrd(OrdLanguages.German)} Jzmrd.";
            }
            else
            {
                text = $"{decagigenniumUnit.ToStringAbsOrd(OrdLanguages.German)} Jahrzehnmilliarde";
            }

            // When the limit rules out a designator, Absolute is passed, so no era text is added.
            return TimescaleUnitDeuExt.ApplyEraDesignator(text, decagigenniumUnit.EraSign, decagigenniumUnit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit) ? eraDesignatorOptions.EraDesignationSystem : EraDesignationSystemDeu.Absolute, eraDesignatorOptions.EraDesignatorWhitespace, eraDesignatorOptions.EraSeparator);
        }

        #endregion Extension Methods
    }
}
