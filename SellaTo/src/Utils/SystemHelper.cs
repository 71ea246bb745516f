using System;

namespace SellaTo.Utils
{
    public static class SystemHelper
    {
        /// <summary>
        /// The standard UTC offset of this machine's time zone, without daylight saving time.
        /// </summary>
        public static UtcOffset GetLocalMachineUtcOffset()
        {
            return new UtcOffset((int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes);
        }
    }
}
