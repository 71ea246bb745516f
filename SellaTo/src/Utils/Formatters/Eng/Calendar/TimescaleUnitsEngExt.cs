using System;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    // Examples:
    //
    // 20th c.
    // 5th century BC
    // 1st decade of the 20th c.
    // last decade of the 5th c. BC
    // 1990s
    // 3rd decamillennium BC
    static class TimescaleUnitsEngExt
    {
        /// <summary>
        /// abbreviate chooses " c." over " century", e.g. "20th c." versus "20th century".
        /// </summary>
        public static string RenderEng(this CenturyUnit centuryUnit, bool abbreviate, IEraDesignatorOptionsEng eraDesignatorOptions) =>
            (centuryUnit.ToStringAbsOrd(OrdLanguages.English) + (abbreviate ? " c." : " century")).ApplyEraDesignatorEng(centuryUnit, eraDesignatorOptions);

        public static string RenderEng(this DecamillenniumUnit unit, IEraDesignatorOptionsEng eraDesignatorOptions) =>
            (unit.ToStringAbsOrd(OrdLanguages.English) + " decamillennium").ApplyEraDesignatorEng(unit, eraDesignatorOptions);

        public static string RenderEng(this HectomillenniumUnit unit, IEraDesignatorOptionsEng eraDesignatorOptions) =>
            (unit.ToStringAbsOrd(OrdLanguages.English) + " hectomillennium").ApplyEraDesignatorEng(unit, eraDesignatorOptions);

        public static string RenderEng(this DecamegenniumUnit unit, IEraDesignatorOptionsEng eraDesignatorOptions) =>
            (unit.ToStringAbsOrd(OrdLanguages.English) + " decamegennium").ApplyEraDesignatorEng(unit, eraDesignatorOptions);

        public static string RenderEng(this HectomegenniumUnit unit, IEraDesignatorOptionsEng eraDesignatorOptions) =>
            (unit.ToStringAbsOrd(OrdLanguages.English) + " hectomegennium").ApplyEraDesignatorEng(unit, eraDesignatorOptions);

        /// <summary>
        /// "gyr." (a billion years) after "myr." of the megennium.
        /// </summary>
        public static string RenderEng(this GigenniumUnit unit, IEraDesignatorOptionsEng eraDesignatorOptions) =>
            (unit.ToStringAbsOrd(OrdLanguages.English) + " gyr.").ApplyEraDesignatorEng(unit, eraDesignatorOptions);

        public static string RenderEng(this DecagigenniumUnit unit, IEraDesignatorOptionsEng eraDesignatorOptions) =>
            (unit.ToStringAbsOrd(OrdLanguages.English) + " decagigennium").ApplyEraDesignatorEng(unit, eraDesignatorOptions);

        /// <summary>
        /// A decade named by its place in its century; only the word "last" follows the casing
        /// option, since it may open the text.
        /// </summary>
        public static string RenderDecadeToCenturyAbsEng(this DecadeUnit decadeUnit, CasingStyleEng firstLetterCase, bool abbreviateCentury, IEraDesignatorOptionsEng eraDesignatorOptions)
        {
            if (decadeUnit == null) {
                throw new ArgumentNullException("decadeUnit");
            }
            // Only "last" replaces the ordinal. Any other decade prints its ordinal number in the
            // century, e.g. "1st", which has no letter case to set.
            var decadeStr = decadeUnit.IsLastDecadeInCentury
                ? (firstLetterCase == CasingStyleEng.Uppercase ? "Last" : "last")
                : decadeUnit.DecadeInCentury.ToStringOrd(OrdLanguages.English);
            // Math.Abs keeps the century number unsigned, so a before-epoch decade shows only
            // through the era term, e.g. "last decade of the 5th c. BC". Math.Abs throws
            // OverflowException for int.MinValue.
            return (decadeStr + " decade of the " + Math.Abs(decadeUnit.Century).ToStringOrd(OrdLanguages.English) + (abbreviateCentury ? " c." : " century"))
                .ApplyEraDesignatorEng(decadeUnit, eraDesignatorOptions);
        }

        /// <summary>
        /// The pseudo decade gets its era settings through its own phrase object, e.g. "1990s".
        /// </summary>
        public static string RenderPseudoDecadeEng(this DecadeUnit decadeUnit, IEraDesignatorOptionsEng eraDesignatorOptions)
        {
            // Checked first because all three settings are read before Render runs.
            if (eraDesignatorOptions == null) {
                throw new ArgumentNullException("eraDesignatorOptions");
            }
            return new PseudoDecadePhraseEng(decadeUnit)
                .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                .Render();
        }

        /// <summary>
        /// Adds the era term after the text, never before it; below the limit the Absolute system
        /// leaves the text bare.
        /// </summary>
        private static string ApplyEraDesignatorEng(this string text, TimescaleUnit unit, IEraDesignatorOptionsEng eraDesignatorOptions)
        {
            if (eraDesignatorOptions == null) {
                throw new ArgumentNullException("eraDesignatorOptions");
            }
            // Passing false as the magnitude flag means prefixed systems still put the after-epoch
            // term after a century or larger unit, never before it.
            return text.ApplyEraDesignator(
                unit.EraSign,
                false,
                unit.UseEraDesignator(eraDesignatorOptions.EraDesignatorLimit) ?
                    eraDesignatorOptions.EraDesignationSystem :
                    EraDesignators.EraDesignationSystemEng.Absolute,
                eraDesignatorOptions.EraSeparator);
        }
    }
}
