/*
 * English suffixes follow the last two digits, while German only appends a period; int values
 * widen to long and take the same path.
 */
using System;

namespace SellaTo.Utils
{
    /// <summary>
    /// Ordinal numbers: 1st, 2nd, 3rd, 4th, 11th, 21st in English; 1., 2. in German.
    /// </summary>
    public static class OrdinalExt
    {
        public static string ToStringOrd(this int value, OrdLanguages language)
        {
            return ((long)value).ToStringOrd(language);
        }

        public static string ToStringOrd(this long value, OrdLanguages language)
        {
            switch (language)
            {
                case OrdLanguages.English:
                    // Abs lets negatives share the rule, so -22 gives "-22nd"; 11 to 13 override
                    // the last digit, so 112 gives "112th" while 121 gives "121st".
                    var lastTwo = Math.Abs(value % 100);
                    var last = Math.Abs(value % 10);
                    var suffix = lastTwo >= 11 && lastTwo <= 13 ? "th"
                        : last == 1 ? "st" : last == 2 ? "nd" : last == 3 ? "rd" : "th";
                    return value.ToString() + suffix;
                case OrdLanguages.German:
                    return value.ToString() + ".";
                default:
                    throw new NotImplementedException("Missing code for an OrdLanguages value in the OrdinalExt.ToStringOrd method.");
            }
        }
    }
}
