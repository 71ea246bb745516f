/*
 * Strongly typed wrapper for a positive long event-tag key, compared and ordered by its number
 * alone and never equal to a key of another class.
 */
using System;

namespace SellaTo.Info.TypedKeys
{
    public sealed class EventTagId 
    : LongIdKey, IEquatable<EventTagId>, IComparable<EventTagId>
    {
        public EventTagId(long id) 
            : base(id)
        {
        }

        /// <summary>
        /// Uses the is-null pattern rather than == on the operands, so the checks do not call this
        /// operator again.
        /// </summary>
        public static bool operator == (EventTagId left, EventTagId right)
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

        public static bool operator != (EventTagId left, EventTagId right)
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
        public bool Equals(EventTagId other) => base.Equals(other);
        /// <summary>
        /// Orders ascending by number, so key 2 against key 9 gives a negative result; a null other
        /// gives 1.
        /// </summary>
        public int CompareTo(EventTagId other) => base.CompareTo(other);
    }
}
