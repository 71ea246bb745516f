/*
 * Strongly typed wrapper for a positive long event key used by the data and view classes; two
 * EventIds are equal exactly when their numbers match.
 */
using System;

namespace SellaTo.Info.TypedKeys
{
    public sealed class EventId : LongIdKey, IEquatable<EventId>, IComparable<EventId>
    {
        /// <summary>
        /// Values below 1 throw in LongIdKey, so new EventId(0) fails and every instance holds at
        /// least 1.
        /// </summary>
        public EventId(long id)
            : base(id)
        {
        }

        public static bool operator == (EventId left, EventId right)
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

        public static bool operator != (EventId left, EventId right)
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
        /// <summary>
        /// Runs TypedKey.Equals, which returns false for null or for another runtime type and
        /// otherwise compares the boxed numbers.
        /// </summary>
        public bool Equals(EventId other) => base.Equals(other);
        public int CompareTo(EventId other) => base.CompareTo(other);
    }
}
