/*
 * Strongly typed wrapper for a positive long chronology key; equality, hashing and ordering all
 * defer to the stored number, and a key of another class never equals it.
 */
using System;

namespace SellaTo.Info.TypedKeys
{
    public sealed class ChronologyId
    : LongIdKey, IEquatable<ChronologyId>, IComparable<ChronologyId>
    {
        public ChronologyId(long id)
            : base(id)
        {
        }

        /// <summary>
        /// The class is sealed, so two non-null operands always share a type; once the type check
        /// passes, the result rests on the ID numbers, so keys 3 and 3 are equal.
        /// </summary>
        public static bool operator == (ChronologyId left, ChronologyId right)
        {
            if (left?.GetType() != right?.GetType())
            {
                return false;
            }

            if (left is null)
            {
                return right is null;
            }

            if (right is null)
            {
                return left is null;
            }

            return left.ID == right.ID;
        }

        public static bool operator != (ChronologyId left, ChronologyId right)
        {
            if (left?.GetType() != right?.GetType())
            {
                return true;
            }

            if (left is null)
            {
                return !(right is null);
            }

            if (right is null)
            {
                return !(left is null);
            }

            return left.ID != right.ID;
        }

        public override int GetHashCode() => base.GetHashCode();
        public override bool Equals(object obj) => base.Equals(obj);
        public bool Equals(ChronologyId other) => base.Equals(other);
        public int CompareTo(ChronologyId other) => base.CompareTo(other);
    }
}
