/*
 * Event data carrying one 64-bit number for the handler.
 */
using System;

namespace SellaTo.Utils
{
    public class LongEventArgs : EventArgs
    {
        public LongEventArgs(long value)
        {
            Value = value;
        }

        public long Value { get; }
    }
}
