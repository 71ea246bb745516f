/*
 * Holds one chronology's label and optional headline in a given language as an immutable value,
 * with equality over all three parts and a hash that agrees with it; it derives from DataObject,
 * so it must supply its own hash.
 */
using SellaTo.Utils;
using System;

namespace SellaTo.Info.Data
{
    public sealed class ChronologyData : DataObject
    {
        public ChronologyData(
            Language language,
            string chronologyLabel,
            string headline)
        {
            // Null, empty and whitespace-only labels such as "  " are rejected; the headline is
            // not checked and may be null.
            if (string.IsNullOrWhiteSpace(chronologyLabel))
            {
                throw new ArgumentException("The label must not be empty.");
            }

            this.Language = language;
            this.ChronologyLabel = chronologyLabel;
            this.Headline = headline;
        }

        public Language Language { get; }
        public string ChronologyLabel { get; }
        public string Headline { get; }

        public override bool Equals(object obj)
        {
            // A null obj yields a null type, which never matches this instance's type, so null and
            // objects of other classes both return false here.
            if (this.GetType() != obj?.GetType())
            {
                return false;
            }

            if (obj is null)
            {
                return false;
            }

            // Headline may be null, so it is compared null-safely.
            if (this.Language.Equals(((ChronologyData) obj).Language)
                && this.ChronologyLabel.Equals(((ChronologyData) obj).ChronologyLabel)
                && string.Equals(this.Headline, ((ChronologyData) obj).Headline)
                )
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // XOR of the three hashes is symmetric in its parts, so swapped values collide; a null
            // Headline adds 0.
            return this.Language.GetHashCode()
                ^ this.ChronologyLabel.GetHashCode()
                ^ (this.Headline?.GetHashCode() ?? 0);
        }

        public override string ToString() => this.ChronologyLabel;
    }
}
