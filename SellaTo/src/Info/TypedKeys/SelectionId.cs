/*
 * Strongly typed wrapper for a positive long selection key, used by Selection and the selection
 * providers; it compares and orders only by its number.
 */
using System;

namespace SellaTo.Info.TypedKeys
{
    public sealed class SelectionId 
    : LongIdKey, IEquatable<SelectionId>, IComparable<SelectionId>
    {        
        public SelectionId(long id)
            : base(id)
        {
        }

        /// <summary>
        /// Compares values, not references, so two separately created SelectionIds holding 8 are
        /// equal; Selection's equality relies on this.
        /// </summary>
        public static bool operator == (SelectionId left, SelectionId right)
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

        public static bool operator != (SelectionId left, SelectionId right)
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
        public bool Equals(SelectionId other) => base.Equals(other);
        /// <summary>
        /// A null other sorts first, so this side returns 1; otherwise the two numbers decide.
        /// </summary>
        public int CompareTo(SelectionId other) => base.CompareTo(other);
    }
}
