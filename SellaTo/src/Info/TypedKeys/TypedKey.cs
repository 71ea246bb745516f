/*
 * Root of the key classes: it keeps the key as an object and makes equality and hashing depend on
 * that object together with the runtime type.
 */
using System;

namespace SellaTo.Info.TypedKeys
{
    public abstract class TypedKey
    {
        protected object Key
        {
            get;
            set;
        }

        public override bool Equals(object obj)
        {
            if (this.GetType() != obj?.GetType())
            {
                return false;
            }    

            return this.Key.Equals(((TypedKey) obj).Key);
        }

        public override int GetHashCode() => Key.GetHashCode();
    }
}
