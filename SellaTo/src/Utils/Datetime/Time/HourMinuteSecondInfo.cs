/*
 * Builds hour, minute and second info by inheritance, each level adding one int member.
 */
namespace SellaTo.Utils.Datetime.Time
{
    public interface IHourInfo
    {
        int HourOfDay { get; }
    }

    public interface IHourMinuteInfo : IHourInfo
    {
        int MinuteOfHour { get; }
    }

    public interface IHourMinuteSecondInfo : IHourMinuteInfo, IHourInfo
    {
        int SecondOfMinute { get; }
    }
}
