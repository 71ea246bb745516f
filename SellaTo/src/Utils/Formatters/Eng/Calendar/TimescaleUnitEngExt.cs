/*
 * Maps an era sign to the matching term of an era system and joins that term to number text that
 * is already formatted. ApplyEraDesignator is the shared last step for the year, decade,
 * millennium and megennium renderers. ToTermEng returns the before-epoch term for Negative, the
 * after-epoch term for Positive, and GetDesignatorNeutralEngStr's result for any other value.
 */
using System;

using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

using EraDesignationSystemEng =
    SellaTo.Utils.Formatters.Eng.Calendar.EraDesignators.
    EraDesignationSystemEng;

namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    public static class TimescaleUnitEngExt
    {
        /// <summary>
        /// This returns the empty string for every system, so a Neutral sign, such as year 0, ends
        /// up with no term and no separator.
        /// </summary>
        public static String GetDesignatorNeutralEngStr(
            EraDesignationSystemEng systemOpt)
        {
            return String.Empty;
        }


        public static String GetEraDesignatorEng(
            this TimescaleUnit tsUnit,
            EraDesignationSystemEng systemOpt)
        {
            if (tsUnit == null) {
                throw new ArgumentNullException("tsUnit");
            }
            return tsUnit.EraSign.ToTermEng(systemOpt);
        }


        public static String
        ToTermEng(
            this EraSign eraSign,
            EraDesignationSystemEng systemOpt)
        {
            // Any value other than Negative or Positive, including values outside the enum, takes
            // the neutral branch.
            switch (eraSign) {
            case EraSign.Negative: return systemOpt.BeforeEpochTerm;
            case EraSign.Positive: return systemOpt.AfterEpochTerm;
            default: return GetDesignatorNeutralEngStr(systemOpt);
            }
        }


        /// <summary>
        /// Builds the final text. The minus sign is added before the era term, and a prefixed AD is
        /// chosen only for positive values marked as year-sized or smaller. Neutral, and a system
        /// whose term for the sign is empty, return the text without a separator.
        /// </summary>
        public static String ApplyEraDesignator(
            this String s,
            EraSign eraSign,
            bool magnitudeIsYearOrSmaller,
            EraDesignationSystemEng system,
            char eraSeparator)
        {
            if (s == null) {
                throw new ArgumentNullException("s");
            }
            if (system == null) {
                throw new ArgumentNullException("system");
            }

            // The minus is added before any term is chosen, so Signed turns "44" with Negative
            // into "-44".
            var signed
                = system.UseMinusSignIfBeforeEpoch && eraSign == EraSign.Negative ?
                      "-" + s :
                      s;

            // Testing the term rather than the system lets Signed and Absolute, whose terms are
            // empty, return here without a stray separator.
            if (eraSign.ToTermEng(system) == String.Empty) {
                return signed;
            }

            if (system.PrefixYearsIfAfterEpoch
                && eraSign == EraSign.Positive
                && magnitudeIsYearOrSmaller
            ) {
                // For example, ADPlainPrefixed with year 1066 gives "AD", the separator, then
                // "1066".
                return String.Concat(
                           system.AfterEpochTerm,
                           eraSeparator.ToString(),
                           signed);
            }

            // For example, ADPlainPostfixed with 44 and Negative gives "44", the separator, then
            // "BC".
            if (eraSign == EraSign.Negative) {
                return String.Concat(
                           signed,
                           eraSeparator.ToString(),
                           system.BeforeEpochTerm);
            }

            if (eraSign == EraSign.Positive) {
                return String.Concat(
                           signed,
                           eraSeparator.ToString(),
                           system.AfterEpochTerm);
            }

            return signed;
        }
    }
}
