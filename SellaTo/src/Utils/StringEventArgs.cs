/*
 * Event data carrying one string, read back through Str.
 */
using System;

namespace SellaTo.Utils
{
    public class StringEventArgs : EventArgs
    {
        public StringEventArgs(string value)
        {
            Str = value;
        }

        public string Str { get; }
    }
}
