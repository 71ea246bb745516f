// The licence key as the program reads, shows and stores it. Whether a key is genuine, and the
// version, plan and type it grants, are decided by the maker's key algorithm, which is not part of
// this code: IsValid refuses every key, and the members that only a genuine key gives meaning to
// throw, since no caller reaches them for a key that IsValid refused.

namespace SellaTo.Auth
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A licence key: 28 letters and digits, shown as seven groups of four separated by dashes.
    /// </summary>
    public sealed class LicenseKey
    {
        private const int GroupCount = 7;
        private const int GroupLength = 4;
        private const string NotGenuine = "Only a genuine licence key has a version, plan and type.";

        public static readonly LicenseKey Empty = new LicenseKey("");

        private readonly string characters;

        /// <summary>
        /// Takes the key as typed into the seven boxes, as pasted or as stored (with separators);
        /// white space and separators are dropped and letters upper-cased.
        /// </summary>
        public LicenseKey(string value)
        {
            characters = new string((value ?? "").Where(char.IsLetterOrDigit).Select(char.ToUpperInvariant).ToArray());
        }

        public bool IsEmpty
        {
            get { return characters.Length == 0; }
        }

        /// <summary>
        /// Whether the key is well-formed, not on the blacklist and genuine. The check of the
        /// last is the maker's and is not present, so no key passes.
        /// </summary>
        public bool IsValid(IEnumerable<string> blacklist)
        {
            if (blacklist == null)
            {
                throw new ArgumentNullException(nameof(blacklist));
            }
            // A well-formed key that is not blacklisted would still need the maker's check.
            return false;
        }

        public int VersionMajor
        {
            get { throw new InvalidOperationException(NotGenuine); }
        }

        public Licenseplan Licenseplan
        {
            get { throw new InvalidOperationException(NotGenuine); }
        }

        public LicenseType LicenseType
        {
            get { throw new InvalidOperationException(NotGenuine); }
        }

        /// <summary>
        /// A well-formed key as "XXXX-XXXX-XXXX-XXXX-XXXX-XXXX-XXXX"; other text as it was read.
        /// </summary>
        public override string ToString()
        {
            if (characters.Length != GroupCount * GroupLength)
            {
                return characters;
            }
            return string.Join("-", Enumerable.Range(0, GroupCount).Select(i => characters.Substring(i * GroupLength, GroupLength)));
        }
    }
}
