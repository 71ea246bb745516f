/*
 * Supplies the rows for an event table and receives notice when selection availability changes.
 * Period formatting is inherited.
 */
namespace SellaTo.Controllers.Events
{
    using System.Collections.Generic;

    using SellaTo.Engine;
    using SellaTo.Info.Views;

    public interface IEventTableViewController : IPeriodFormatter
    {
        IEnumerable<IEventTableView> FetchEvents();

        void OnHasSelectionChanged(bool hasSelection);
    }
}
