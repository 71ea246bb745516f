/*
 * Names time magnitudes from Second up to Decagigennium in declared order, so underlying values
 * rise with size and Second is zero.
 */
namespace SellaTo.Utils
{
    public enum DateTimeMagnitude
    {
        Second,

        Minute,

        Hour,

        Day,

        Month,

        Year,

        Decade,

        Century,

        Millennium,

        Decamillennium,

        Hectomillennium,

        Megennium,

        Decamegennium,

        Hectomegennium,

        Gigennium,

        Decagigennium

    }
}
