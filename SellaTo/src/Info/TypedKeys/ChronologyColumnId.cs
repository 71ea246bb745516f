/*
 * Strongly typed wrapper for a positive long key of a chronology column. Its operators and its
 * IEquatable and IComparable members compare only the number, and they treat keys of other classes
 * as unequal.
 */
using System;

namespace SellaTo.Info.TypedKeys
{
    using System;
    public sealed class ChronologyColumnId
    : LongIdKey, IEquatable<ChronologyColumnId>, IComparable<ChronologyColumnId>
    {
        public ChronologyColumnId(long id)
            : base(id)
        {
        }

        public static bool operator == (ChronologyColumnId left, ChronologyColumnId right)
        {
            // If one side is null and the other is not, the null type does not match the non-null
            // type, so this returns false; two nulls pass on with equal null types.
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

        public static bool operator != (ChronologyColumnId left, ChronologyColumnId right)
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
        public bool Equals(ChronologyColumnId other) => base.Equals(other);
        /// <summary>
        /// Delegates to LongIdKey, which returns 1 for a null other and otherwise orders by the
        /// number.
        /// </summary>
        public int CompareTo(ChronologyColumnId other) => base.CompareTo(other);
    }
}
