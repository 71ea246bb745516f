using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;

namespace SellaTo.Utils
{
    /// <summary>
    /// A language named by its tag, as stored in a knowledge base: the three-letter ISO 639 code
    /// of a neutral culture ("eng", "deu"), or another IETF language tag.
    /// </summary>
    [Serializable]
    public struct Language : IEquatable<Language>
    {
        private static readonly ConcurrentDictionary<string, string> displayNames = new ConcurrentDictionary<string, string>();

        public static readonly Language English = new Language("eng");

        public static readonly Language German = new Language("deu");

        private readonly string ietfLanguageTag;

        public Language(string ietfLanguageTag)
        {
            this.ietfLanguageTag = ietfLanguageTag ?? "";
        }

        public string IetfLanguageTag
        {
            get { return ietfLanguageTag ?? ""; }
        }

        /// <summary>
        /// The name of the neutral culture whose three-letter code or name is the tag; otherwise the tag.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return displayNames.GetOrAdd(IetfLanguageTag, tag =>
                    CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                        .Where(ci => ci.ThreeLetterISOLanguageName == tag || ci.Name == tag)
                        .Select(ci => ci.DisplayName)
                        .FirstOrDefault() ?? tag);
            }
        }

        public static bool operator ==(Language a, Language b)
        {
            return a.IetfLanguageTag == b.IetfLanguageTag;
        }

        public static bool operator !=(Language a, Language b)
        {
            return !(a == b);
        }

        public bool Equals(Language other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is Language other && this == other;
        }

        public override int GetHashCode()
        {
            return IetfLanguageTag.GetHashCode();
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
