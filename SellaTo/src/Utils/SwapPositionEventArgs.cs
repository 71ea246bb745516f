using System;

namespace SellaTo.Utils
{
    /// <summary>
    /// Tells that the rows of two primary keys have swapped their positions.
    /// </summary>
    public class SwapPositionEventArgs<T> : EventArgs
    {
        public SwapPositionEventArgs(T primaryKey1, T primaryKey2)
        {
            PrimaryKey1 = primaryKey1;
            PrimaryKey2 = primaryKey2;
        }

        public T PrimaryKey1 { get; }

        public T PrimaryKey2 { get; }
    }
}
