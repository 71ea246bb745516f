/*
 * Code-behind for a user control with a Date dependency property. Each change of Date is pushed
 * into the DateTimeDebugInfoPanelViewModel that must be the control's DataContext.
 */
using System.Windows;
using System.Windows.Controls;

using SellaTo.Utils;

namespace AlraVia.GuiTier.Events
{
    public partial class DateTimeDebugInfoPanel : UserControl
    {
        public DateTimeDebugInfoPanel ()
        {
            this.InitializeComponent ();
        }

        public VagueLocalJulianSecondInterval Date
        {
            // Returns null when the property is unset.
            get => this.GetValue (DateProperty) as VagueLocalJulianSecondInterval;
            set => this.SetValue (DateProperty, value);
        }

        /// <summary>
        /// Not two-way by default, so bindings only flow into the control unless a binding asks
        /// otherwise.
        /// </summary>
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register (nameof (Date),
                                                                                              typeof (VagueLocalJulianSecondInterval),
                                                                                              typeof (DateTimeDebugInfoPanel),
                                                                                              new FrameworkPropertyMetadata
                                                                                              {
                                                                                                  PropertyChangedCallback = new PropertyChangedCallback (OnDateChanged),
                                                                                                  BindsTwoWayByDefault = false
                                                                                              });

        /// <summary>
        /// Called by the property system after each change of Date. A DataContext that is not a
        /// DateTimeDebugInfoPanelViewModel makes the cast yield null and the assignment throw.
        /// </summary>
        private static void OnDateChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as DateTimeDebugInfoPanel;

            (panel.DataContext as DateTimeDebugInfoPanelViewModel).Date = e.NewValue as VagueLocalJulianSecondInterval;
        }
    }
}
