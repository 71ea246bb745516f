/*
 * Maps an era sign, a designation system and a whitespace style to a German era term, and attaches
 * that term to formatted text. ApplyEraDesignator is the entry point the renderers use. It handles
 * Signed and Absolute itself and otherwise goes through ToTermDeu, which picks the before-era,
 * after-era or empty lookup by sign. The two lookup tables switch on whitespace first and then on
 * system, so each whitespace style repeats the same three wordings.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    public static class TimescaleUnitDeuExt
    {
        /// <summary>
        /// Example: Sacral with Space gives "v. Chr.", while ProfaneUZ gives the three-part "v. u.
        /// Z." form; only the character between the parts changes across the whitespace styles.
        /// </summary>
        public static string GetDesignatorBCDeuStr(EraDesignationSystemDeu systemOpt, EraDesignatorWhitespaceDeu whitespaceOpt)
        {
            // The last arm takes Zero and any other whitespace value, so an unlisted style prints
            // the terms with no space between the parts.
            switch (whitespaceOpt)
            {
                case EraDesignatorWhitespaceDeu.Space:
                    switch (systemOpt)
                    {
                        case EraDesignationSystemDeu.Sacral:
                            return "v. Chr.";
                        case EraDesignationSystemDeu.ProfaneUZ:
                            return "v. u. Z.";
                        // Any system other than Sacral and ProfaneUZ, Signed and Absolute included,
                        // lands on the "v. d. Z." wording.
                        default: //EraDesignationSystemDeu.Profane
                            return "v. d. Z.";
                    }
                case EraDesignatorWhitespaceDeu.NoBreakSpace:
                    switch (systemOpt)
                    {
                        case EraDesignationSystemDeu.Sacral:
                            return "v.\u00A0Chr."; //NO-BREAK SPACE
                        case EraDesignationSystemDeu.ProfaneUZ:
                            return "v.\u00A0u.\u00A0Z.";
                        default: //EraDesignationSystemDeu.Profane
                            return "v.\u00A0d.\u00A0Z.";
                    }
                // U+202F, like U+00A0, keeps the parts of the term from being split across lines,
                // but it is narrower.
                case EraDesignatorWhitespaceDeu.NarrowNoBreakSpace:
                    switch (systemOpt)
                    {
                        case EraDesignationSystemDeu.Sacral:
                            return "v.\u202FChr."; //NARROW NO-BREAK SPACE
                        case EraDesignationSystemDeu.ProfaneUZ:
                            return "v.\u202Fu.\u202FZ.";
                        default: //EraDesignationSystemDeu.Profane
                            return "v.\u202Fd.\u202FZ.";
                    }
                default: //EraDesignatorWhitespaceDeu.Zero
                    switch (systemOpt)
                    {
                        case EraDesignationSystemDeu.Sacral:
                            return "v.Chr.";
                        case EraDesignationSystemDeu.ProfaneUZ:
                            return "v.u.Z.";
                        default: //EraDesignationSystemDeu.Profane
                            return "v.d.Z.";
                    }
            }
        }

        /// <summary>
        /// Both arguments are ignored; a Neutral sign always yields an empty term.
        /// </summary>
        public static string GetDesignatorNeutralDeuStr(EraDesignationSystemDeu systemOpt, EraDesignatorWhitespaceDeu whitespaceOpt)
        {
            return string.Empty;
        }

        /// <summary>
        /// Mirrors the before-era table, except that under ProfaneUZ the after-era term has only
        /// two parts, "u. Z.", with no leading "n.".
        /// </summary>
        public static string GetDesignatorADDeuStr(EraDesignationSystemDeu systemOpt, EraDesignatorWhitespaceDeu whitespaceOpt)
        {
            switch (whitespaceOpt)
            {
                case EraDesignatorWhitespaceDeu.Space:
                    // As in the before-era table, this default arm also takes Signed and Absolute
                    // when they arrive through a direct ToTermDeu call. ApplyEraDesignator never
                    // sends them here, because it returns before any term lookup for those two.
                    switch (systemOpt)
                    {
                        case EraDesignationSystemDeu.Sacral:
                            return "n. Chr.";
                        case EraDesignationSystemDeu.ProfaneUZ:
                            return "u. Z.";
                        default: //EraDesignationSystemDeu.Profane
                            return "n. d. Z.";
                    }
                case EraDesignatorWhitespaceDeu.NoBreakSpace:
                    switch (systemOpt)
                    {
                        case EraDesignationSystemDeu.Sacral:
                            return "n.\u00A0Chr."; //NO-BREAK SPACE
                        case EraDesignationSystemDeu.ProfaneUZ:
                            return "u.\u00A0Z.";
                        default: //EraDesignationSystemDeu.Profane
                            return "n.\u00A0d.\u00A0Z.";
                    }
                case EraDesignatorWhitespaceDeu.NarrowNoBreakSpace:
                    switch (systemOpt)
                    {
                        case EraDesignationSystemDeu.Sacral:
                            return "n.\u202FChr."; //NARROW NO-BREAK SPACE
                        case EraDesignationSystemDeu.ProfaneUZ:
                            return "u.\u202FZ.";
                        default: //EraDesignationSystemDeu.Profane
                            return "n.\u202Fd.\u202FZ.";
                    }
                // The Zero style and any unlisted whitespace value both land here, joining the
                // parts with no space.
                default: //EraDesignatorWhitespaceDeu.Zero
                    switch (systemOpt)
                    {
                        case EraDesignationSystemDeu.Sacral:
                            return "n.Chr.";
                        case EraDesignationSystemDeu.ProfaneUZ:
                            return "u.Z.";
                        default: //EraDesignationSystemDeu.Profane
                            return "n.d.Z.";
                    }
            }
        }

        /// <summary>
        /// Throws for a null unit; otherwise the unit's sign alone selects which table is used.
        /// </summary>
        public static string GetEraDesignatorDeu(this TimescaleUnit tsUnit, EraDesignationSystemDeu systemOpt, EraDesignatorWhitespaceDeu whitespaceOpt)
        {
            if (tsUnit == null) throw new ArgumentNullException(nameof(tsUnit));
            return tsUnit.EraSign.ToTermDeu(systemOpt, whitespaceOpt);
        }

        /// <summary>
        /// Any sign other than Negative and Positive, Neutral included, goes to the empty term.
        /// </summary>
        public static string ToTermDeu(this EraSign eraSign, EraDesignationSystemDeu systemOpt, EraDesignatorWhitespaceDeu whitespaceOpt)
        {
            switch (eraSign)
            {
                case EraSign.Negative:
                    return GetDesignatorBCDeuStr(systemOpt, whitespaceOpt);
                case EraSign.Positive:
                    return GetDesignatorADDeuStr(systemOpt, whitespaceOpt);
                default:
                    return GetDesignatorNeutralDeuStr(systemOpt, whitespaceOpt);
            }
        }

        /// <summary>
        /// Signed and Absolute never use the separator; every other system appends separator plus
        /// term.
        /// </summary>
        public static string ApplyEraDesignator(this string s, EraSign eraSign, EraDesignationSystemDeu eraDesignationSystem, EraDesignatorWhitespaceDeu eraDesignatorWhitespace, char eraSeparator)
        {
            // Example with text "44", sign Negative, Sacral, Space and separator ' ': the default
            // arm gives "44" + " " + "v. Chr." = "44 v. Chr.", while Signed gives "-44". With a
            // Neutral sign the default arm appends the separator followed by the empty term.
            switch (eraDesignationSystem)
            {
                case EraDesignationSystemDeu.Signed:
                    if (eraSign == EraSign.Negative)
                        return "-" + s;
                    return s;
                case EraDesignationSystemDeu.Absolute:
                    return s;
                default:
                    return s + eraSeparator.ToString() + eraSign.ToTermDeu(eraDesignationSystem, eraDesignatorWhitespace);
            }
        }
    }
}
