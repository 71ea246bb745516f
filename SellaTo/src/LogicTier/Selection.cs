/*
 * Value type for one selection row, holding an ID, a label, a creation time and a last-modified
 * time. Equals and the == and != operators compare all four fields, and the hash is taken from the
 * ID.
 */
using SellaTo.Info.TypedKeys;
using SellaTo.Info.Compositions;
using System;

// Selection: SolteniaKb Table selection

namespace SellaTo.LogicTier
{
    public struct Selection
    {
        /// <summary>
        /// Readonly fields set once in the constructor make each Selection immutable;
        /// default(Selection) skips the constructor and leaves id null.
        /// </summary>
        private readonly SelectionId id;
        private readonly string label;
        private readonly DateTime creationTime;
        private readonly DateTime lastModifiedTime;

        public Selection(
            SelectionId id, 
            string label,
            DateTime creationTime,
            DateTime lastModifiedTime)
        {
            // Only the ID is checked; the label may be null.
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            this.id = id;
            this.label = label;
            this.creationTime = creationTime;
            this.lastModifiedTime = lastModifiedTime;
        }

        /// <summary>
        /// Gets the ID of the selection.
        /// </summary>
        public SelectionId Id { get => id; }

        /// <summary>
        /// Gets the actual, unique label of the selection in the user table.
        /// </summary>
        public string Label { get => label; }
        /// <summary>
        /// Gets the creation time of the row for this selection.
        /// </summary>
        public DateTime CreationTime { get => creationTime; }
        /// <summary>
        /// Gets the last modified time of the row for this selection.
        /// </summary>
        public DateTime LastModifiedTime { get => lastModifiedTime; }

        public override bool Equals(object obj)
        {
            if (!(obj is Selection))
            {
                return false;
            }

            // Uses SelectionId's != overload, which compares the numbers rather than references.
            if (id != ((Selection) obj).Id)
            {
                return false;
            }

            if (label != ((Selection) obj).Label)
            {
                return false;
            }

            // DateTime != compares ticks and ignores Kind, so a UTC value and a local value with
            // the same ticks count as equal.
            if (creationTime != ((Selection) obj).CreationTime)
            {
                return false;
            }

            if (lastModifiedTime != ((Selection) obj).LastModifiedTime)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes the same four checks as Equals, through the properties, and returns false at the
        /// first field that differs.
        /// </summary>
        public static bool operator == (Selection a, Selection b)
        {
            if (a.Id != b.Id)
            {
                return false;
            }

            if (a.Label != b.Label)
            {
                return false;
            }

            if (a.CreationTime != b.CreationTime)
            {
                return false;
            }

            if (a.LastModifiedTime != b.LastModifiedTime)
            {
                return false;
            }

            return true;
        }

        public static bool operator != (Selection a, Selection b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Equal selections share an ID number, so hashing only the ID agrees with Equals.
        /// </summary>
        public override int GetHashCode() => id.GetHashCode();
    }
}
