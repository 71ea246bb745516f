using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using UnitCenturyEra = SellaTo.Utils.Datetime.Calendar.Timescale.Moment.CenturyUnit;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> Extension methods to <see cref="CenturyUnit"/> objects, providing
    /// representations of centuries and their respective era designators as
    /// far as is practical using the German Language rules of written style. </para>
    /// </summary>
    internal static class CenturyUnitDeuExt
    {

        #region Extension Methods

        /// <summary>
        /// <para> A method to represent a <see cref="CenturyUnit"/> and its era designator as
        /// a German language phrase. </para>
        /// </summary>
        public static string RenderDeu(this UnitCenturyEra centuryUnit, bool abbreviate, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {

            if (centuryUnit == null)
            {
                throw new ArgumentNullException(nameof(centuryUnit));

            }
            if (eraDesignatorOptions == null)
            {
                throw new ArgumentNullException(nameof(eraDesignatorOptions));

            }

            string text;
            if (abbreviate)
            {
                // The ordinal is taken from the absolute century number, so a negative century
                // shows its sign only through the era designator appended below.
                text = $"{centuryUnit.ToStringAbsOrd(OrdLanguages.German)} Jh.";
            }
            else
            {
                text = $"{centuryUnit.ToStringAbsOrd(OrdLanguages.German)} Jahrhundert";
            }

            // When UseEraDesignator rejects the limit, Absolute is passed, so ApplyEraDesignator
            // still runs but adds no era text.
            return
                TimescaleUnitDeuExt.ApplyEraDesignator(
                    text,
                    centuryUnit.EraSign,
                    centuryUnit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit)
                        ? eraDesignatorOptions.EraDesignationSystem
                        : EraDesignationSystemDeu.Absolute,
                    eraDesignatorOptions.EraDesignatorWhitespace,
                    eraDesignatorOptions.EraSeparator);

        }

        #endregion Extension Methods
    }
}
