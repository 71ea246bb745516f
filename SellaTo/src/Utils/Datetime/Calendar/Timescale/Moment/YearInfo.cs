/*
 * Describes year-based moments: IYearInfo pairs a long year with an EraSign, IYearMonthInfo and
 * IYearMonthDayInfo add month and day, and IDecadeInfo gives a decade's century, its position
 * within it and its year bounds.
 */
namespace SellaTo.Utils.Datetime.Calendar.Timescale.Moment
{
    public enum EraSign
    {
        Negative,

        Neutral,

        Positive
    }

    public interface IYearInfo
    {
        long Year { get; }
        EraSign EraSign { get; }
    }

    public interface IYearMonthInfo : IYearInfo
    {
        int MonthOfYear { get; }
    }

    public interface IYearMonthDayInfo : IYearMonthInfo, IYearInfo
    {
        int DayOfMonth { get; }
    }


    public interface IDecadeInfo
    {
        long Decade { get; }
        EraSign EraSign { get; }
        long Century { get; }
        long DecadeInCentury { get; }
        bool IsLastDecadeInCentury { get; }
        long MinYear { get; }
        long MaxYear { get; }
    }
}
