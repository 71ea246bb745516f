/*
 * Base for the numeric key classes: it stores a positive long in TypedKey's boxed Key and provides
 * ordering and text by that number.
 */
using System;

namespace SellaTo.Info.TypedKeys
{
    public abstract class LongIdKey : TypedKey
    {
        public LongIdKey(long id)
        {
            if (id < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(id), id, "Positive number required.");
            }

            this.Key = id;
        }

        public long ID
        {
            // Unboxes the Key set in the constructor; a stored value of another type would throw
            // InvalidCastException.
            get => (long) this.Key;
        }

        protected virtual int CompareTo(LongIdKey other)
        {
            if (other == null)
            {
                return 1;
            }

            return this.ID.CompareTo(other.ID);
        }

        public override string ToString() => this.ID.ToString();
    }
}
