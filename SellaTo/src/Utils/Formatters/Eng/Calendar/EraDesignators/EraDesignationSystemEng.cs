/*
 * Defines a fixed set of English era designation styles. Each style is an immutable record of four
 * settings: the term written before the epoch, the term written after it, whether negative values
 * get a minus sign, and whether the after-epoch term goes in front of year-sized values. The
 * public static fields are the only instances, and ByNameOrDefault picks one by field name through
 * reflection, falling back to Default. TimescaleUnitEngExt.ApplyEraDesignator reads these settings
 * to place the sign, the term and the separator around a number.
 */
using System;
using System.Reflection;

namespace SellaTo.Utils.Formatters.Eng.Calendar.EraDesignators
{
    public sealed class EraDesignationSystemEng
    {
        /// <summary>
        /// This is read on each call and returns the ADPlainPrefixed instance, so with this default
        /// a year-sized positive value that does get a term is written with AD in front.
        /// </summary>
        public static EraDesignationSystemEng Default {
            get { return ADPlainPrefixed; }
        }


        public static EraDesignationSystemEng ByNameOrDefault(string name)
        {
            // The lookup is case-sensitive and only sees public static fields, so "ce" and
            // "Default" (a property) both fall back to Default. Each field's Name equals its field
            // name, so passing a system's Name returns that same instance. A null name reaches
            // GetField, which throws ArgumentNullException.
            FieldInfo fi
                = typeof(EraDesignationSystemEng)
                  .GetField(name, BindingFlags.Static | BindingFlags.Public);

            if (fi == null) {
                return Default;
            }
            // This guards against a public static field of some other type; the eight fields
            // declared here are all of this type.
            if (fi.FieldType != typeof(EraDesignationSystemEng)) {
                return Default;
            }

            return (EraDesignationSystemEng)fi.GetValue(null);
        }


        /// <summary>
        /// The constructor is private and every property is read-only, so the static fields below
        /// are the only instances and none of them can change after creation.
        /// </summary>
        private EraDesignationSystemEng(
            String name,
            String beforeEpochTerm,
            String afterEpochTerm,
            bool useMinusSignIfBeforeEpoch,
            bool prefixYearsIfAfterEpoch)
        {
            Name = name;

            BeforeEpochTerm = beforeEpochTerm;
            AfterEpochTerm = afterEpochTerm;

            UseMinusSignIfBeforeEpoch = useMinusSignIfBeforeEpoch;
            PrefixYearsIfAfterEpoch = prefixYearsIfAfterEpoch;
        }


        // C#6: Read-only auto-properties
        public String Name {
            get;
        }
        public String BeforeEpochTerm {
            get;
        }
        public String AfterEpochTerm {
            get;
        }
        public bool UseMinusSignIfBeforeEpoch {
            get;
        }
        public bool PrefixYearsIfAfterEpoch {
            get;
        }

        // Not uppercasing because we want to force programmer to
        // generate formatting himself

        public static readonly EraDesignationSystemEng Signed
            = new EraDesignationSystemEng(
                "Signed",
                "",
                "",
                true,
                false);

        /// <summary>
        /// There are no terms and no minus sign, so -44 and 44 both render as "44". Renderers
        /// switch to this system when the era designator is not wanted.
        /// </summary>
        public static readonly EraDesignationSystemEng Absolute
            = new EraDesignationSystemEng(
                "Absolute",
                "",
                "",
                false,
                false);

        public static readonly EraDesignationSystemEng ADPlainPostfixed
            = new EraDesignationSystemEng(
                "ADPlainPostfixed",
                "BC",
                "AD",
                false,
                false);

        /// <summary>
        /// With PrefixYearsIfAfterEpoch set, year 1066 gives "AD 1066". A decade gives "120s AD"
        /// because decades are passed as not year-sized. Negative years stay postfixed, as in "44
        /// BC".
        /// </summary>
        public static readonly EraDesignationSystemEng ADPlainPrefixed
            = new EraDesignationSystemEng(
                "ADPlainPrefixed",
                "BC",
                "AD",
                false,
                true);

        public static readonly EraDesignationSystemEng ADDottedPostfixed
            = new EraDesignationSystemEng(
                "ADDottedPostfixed",
                "B.C.",
                "A.D.",
                false,
                false);

        public static readonly EraDesignationSystemEng ADDottedPrefixed
            = new EraDesignationSystemEng(
                "ADDottedPrefixed",
                "B.C.",
                "A.D.",
                false,
                true);

        /// <summary>
        /// Neither term is prefixed: this gives "44 BCE" and "1066 CE".
        /// </summary>
        public static readonly EraDesignationSystemEng CE
            = new EraDesignationSystemEng(
                "CE",
                "BCE",
                "CE",
                false,
                false);

        public static readonly EraDesignationSystemEng CEDotted
            = new EraDesignationSystemEng(
                "CEDotted",
                "B.C.E.",
                "C.E.",
                false,
                false);
    }
}
