namespace SellaTo.Controllers.Selections
{
    /// <summary>
    /// Drives the selections panel: the selections and the entries of the current one.
    /// </summary>
    public interface ISelectionPanelController : ISelectionController, ISelectionEntryController
    {
    }
}
