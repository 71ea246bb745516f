using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AlraVia.GuiTier.Common
{

    /// <summary>
    /// Contains static methods that can be used as behaviors for WPF form controls. 
    /// </summary>
    public static class CtrlBehaviors
    {

        /// <summary>
        /// Handler for SelectionChanged that puts back the removed item when a change would leave
        /// nothing selected. A real switch to another item has AddedItems and is left alone.
        /// </summary>
        public static void PreventDeselect(object sender, SelectionChangedEventArgs e)
        {
            if (!(sender is Selector selector))
                return;

            // Restoring the item raises SelectionChanged again, but that time AddedItems is not
            // empty, so it does not loop.
            if ((selector.SelectedItem == null) && (e.AddedItems.Count == 0) && (e.RemovedItems.Count > 0))
                selector.SelectedItem = e.RemovedItems[0];
        }

    }

}
