/*
 * Abstract base that forces each data class to override GetHashCode and whose Equals rejects
 * objects of another runtime type.
 */
namespace SellaTo.Info.Data
{
    public abstract class DataObject
    {
        public abstract override int GetHashCode();

        public override bool Equals(object obj)
        {
            if (this.GetType() != obj?.GetType())
            {
                return false;
            }

            return Equals(obj);
        }
    }
}
