using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using System;


namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> Extension methods to <see cref="DecadeUnit"/> objects, providing
    /// representations of decades and their respective era designators as
    /// far as is practical using the German Language rules of written style.
    /// </para>
    /// </summary>
    internal static class DecadeUnitDeuExt
    {
        #region Extension Methods

        /// <summary>
        /// <para> A method to represent a <see cref="DecadeUnit"/> as
        /// a German language phrase in abbreviated form if so requested. </para>
        /// </summary>
        public static string RenderAbsDeu(this DecadeUnit decadeUnit, bool abbreviate)
        {

            if (decadeUnit == null)
            {
                throw new ArgumentNullException(nameof(decadeUnit));

            }
            // This is the absolute ordinal with no era designator, so a negative decade renders
            // like its positive counterpart.
            if (abbreviate)
            {
                return $"{decadeUnit.ToStringAbsOrd(OrdLanguages.German)} Jz.";
            }
            return $"{decadeUnit.ToStringAbsOrd(OrdLanguages.German)} Jahrzehnt";

        }

        /// <summary>
        /// <para> A method to represent a <see cref="DecadeUnit"/> and its era designator as
        /// a German language phrase. </para>
        /// </summary>
        public static string RenderDecadeToCenturyAbsDeu(this DecadeUnit decadeUnit, CasingStyleDeu firstLetterCase, bool abbreviateCentury, bool abbreviateDecade, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {

            if (decadeUnit == null)
            {
                throw new ArgumentNullException(nameof(decadeUnit));

            }
            if (eraDesignatorOptions == null)
            {
                throw new ArgumentNullException(nameof(eraDesignatorOptions));

            }

            // Every era setting is copied onto a new phrase object, so the options object is only
            // read and never held.
            return decadeUnit.ToDecadePhraseDeu().WithFirstLetterCase(firstLetterCase).WithAbbreviateCentury(abbreviateCentury).WithAbbreviateDecade(abbreviateDecade)
                .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                .WithEraDesignatorWhitespace(eraDesignatorOptions.EraDesignatorWhitespace)
                .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                .Render();
        }

        /// <summary>
        /// <para> A method to represent a <see cref="DecadeUnit"/> and its era designator as
        /// a German language phrase. </para>
        /// </summary>
        public static string RenderPseudoDecadeDeu(this DecadeUnit decadeUnit, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {

            if (decadeUnit == null)
            {
                throw new ArgumentNullException(nameof(decadeUnit));

            }
            if (eraDesignatorOptions == null)
            {
                throw new ArgumentNullException(nameof(eraDesignatorOptions));

            }
            // The pseudo decade phrase takes only era settings, with no casing or abbreviation
            // options.
            return decadeUnit.ToPseudoDecadePhraseDeu()
                .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                .WithEraDesignatorWhitespace(eraDesignatorOptions.EraDesignatorWhitespace)
                .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                .Render();
        }

        #endregion Extension Methods
    }
}
