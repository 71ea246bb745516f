/*
 * Strongly typed wrapper for a positive long key of an event-Guid record, kept as its own class so
 * that it compares unequal to other key classes even when they hold the same number.
 */
using System;

namespace SellaTo.Info.TypedKeys
{
    public sealed class EventGuidId
    : LongIdKey, IEquatable<EventGuidId>, IComparable<EventGuidId>
    {
        public EventGuidId(long id)
            : base(id)
        {
        }

        public static bool operator == (EventGuidId left, EventGuidId right)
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

        /// <summary>
        /// Mirrors == with every outcome negated: differing null-ness gives true, two nulls give
        /// false, and otherwise the numbers are compared.
        /// </summary>
        public static bool operator != (EventGuidId left, EventGuidId right)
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
        /// Hashes the boxed number, so an EventGuidId and an EventId holding 4 hash alike while
        /// Equals still tells them apart by type.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();
        public override bool Equals(object obj) => base.Equals(obj);
        public bool Equals(EventGuidId other) => base.Equals(other);
        public int CompareTo(EventGuidId other) => base.CompareTo(other);
    }
}
