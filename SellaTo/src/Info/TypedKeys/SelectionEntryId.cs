/*
 * Strongly typed wrapper for a positive long selection-entry key, returned by the entry lookups by
 * selection or event; equality and order go by the number.
 */
using System;

namespace SellaTo.Info.TypedKeys
{
    public sealed class SelectionEntryId
    : LongIdKey, IEquatable<SelectionEntryId>, IComparable<SelectionEntryId>
    {
        public SelectionEntryId(long id)
            : base(id)
        {
        }

        /// <summary>
        /// Trace: null == null passes the type check and returns true at the left-is-null step;
        /// null == key 5 fails the type check and returns false.
        /// </summary>
        public static bool operator == (SelectionEntryId left, SelectionEntryId right)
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

        public static bool operator != (SelectionEntryId left, SelectionEntryId right)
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

        /// <summary>
        /// Uses the base hash, which is the boxed number's hash, so hashing stays consistent with
        /// Equals.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();
        public override bool Equals(object obj) => base.Equals(obj);
        public bool Equals(SelectionEntryId other) => base.Equals(other);
        public int CompareTo(SelectionEntryId other) => base.CompareTo(other);
    }
}
