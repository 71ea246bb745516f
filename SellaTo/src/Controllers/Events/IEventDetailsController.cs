namespace SellaTo.Controllers.Events
{
    using SellaTo.Controllers.Guids;
    using SellaTo.Controllers.Tags;
    using SellaTo.Engine;

    /// <summary>
    /// Drives the details of the shown event: its date, tags and GUIDs.
    /// </summary>
    public interface IEventDetailsController : IGuidController, ITagController, IPeriodFormatter
    {
    }
}
