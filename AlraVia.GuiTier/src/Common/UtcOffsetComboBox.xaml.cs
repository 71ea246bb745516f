/*
 * A WPF user control that lets the user pick a UTC offset from a fixed list. The combo box holds
 * only the offsets' string forms. Value maps between the selected string and its UtcOffset by
 * matching ToString results, so each entry must format to a distinct string. Any change of
 * selection, whether from the user or from the Value setter, raises ValueChanged.
 */
using SellaTo.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

namespace AlraVia.GuiTier.Common
{
    /// <summary>
    /// Interaction logic for UtcOffsetComboBox.xaml
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public partial class UtcOffsetComboBox : UserControl
    {
        /// <summary>
        /// Listed from the most negative offset to the most positive, and this order is the display
        /// order. Negative offsets with minutes carry the sign on both parts, as in (-9, -30).
        /// </summary>
        private readonly UtcOffset[] validUtcOffsets = new[]
        {
            new UtcOffset(-12, 0),
            new UtcOffset(-11, 0),
            new UtcOffset(-10, 0),
            new UtcOffset(-9, -30),
            new UtcOffset(-9, 0),
            new UtcOffset(-8, 0),
            new UtcOffset(-7, 0),
            new UtcOffset(-6, 0),
            new UtcOffset(-5, 0),
            new UtcOffset(-4, -30),
            new UtcOffset(-4, 0),
            new UtcOffset(-3, -30),
            new UtcOffset(-3, 0),
            new UtcOffset(-2, 0),
            new UtcOffset(-1, 0),
            new UtcOffset(0, 0),
            new UtcOffset(1, 0),
            new UtcOffset(2, 0),
            new UtcOffset(3, 0),
            new UtcOffset(3, 30),
            new UtcOffset(4, 0),
            new UtcOffset(4, 30),
            new UtcOffset(5, 0),
            new UtcOffset(5, 30),
            new UtcOffset(5, 45),
            new UtcOffset(6, 0),
            new UtcOffset(6, 30),
            new UtcOffset(7, 0),
            new UtcOffset(8, 0),
            new UtcOffset(9, 0),
            new UtcOffset(9, 30),
            new UtcOffset(10, 0),
            new UtcOffset(10, 30),
            new UtcOffset(11, 0),
            new UtcOffset(11, 30),
            new UtcOffset(12, 0),
            new UtcOffset(12, 45),
            new UtcOffset(13, 0),
            new UtcOffset(13, 45),
            new UtcOffset(14, 0),
        };

        /// <summary>
        /// InitializeComponent must run first, because it creates the named comboBox that the loop
        /// fills.
        /// </summary>
        public UtcOffsetComboBox()
        {
            InitializeComponent();

            foreach (var utcOffset in validUtcOffsets)
                comboBox.Items.Add(utcOffset.ToString());

            // This entry exists in the list, so the setter cannot throw here. No handler is
            // attached yet, and the null check in OnValueChanged keeps the selection event
            // harmless.
            Value = new UtcOffset(0, 0);
        }

        #region Custom events

        [Category("Property Changed")]
        [Description("Occures when the Value property has been changed in some way.")]
        public event EventHandler ValueChanged;

        #endregion

        #region Value property (declared after the custom events because the setter might invoke one)

        /// <summary>
        /// Hidden from the designer's property grid and from designer serialization.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UtcOffset Value
        {
            // Throws InvalidOperationException if the selected item matches no entry, for example
            // when nothing is selected.
            get => validUtcOffsets.First((utcOffset) => utcOffset.ToString() == (string)comboBox.SelectedItem);
            // For example, (5, 45) selects its matching string. An offset not in the list, such as
            // (5, 15), throws ArgumentException and leaves the selection as it was.
            set // Can throw
            {
                var item = findStringExact(value.ToString()); // Throws if value is null
                if (item == null)
                    throw new ArgumentException("Invalid value.");

                // Only a change of selection raises the event (through comboBox_SelectionChanged),
                // so setting the current value again stays silent.
                comboBox.SelectedItem = item;
            }
        }

        #endregion

        #region Utility

        /// <summary>
        /// string.CompareTo(object) uses a culture-sensitive comparison, unlike the ordinal == in
        /// the getter. It needs every item to be a string, which holds because the constructor adds
        /// only strings.
        /// </summary>
        private object findStringExact(string s) // Throws iff s is null
        {
            foreach (var item in comboBox.Items)
                if (s.CompareTo(item) == 0)
                    return item;
            // No match. The setter turns this into an ArgumentException.
            return null;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Raises ValueChanged whenever the user or the setter selects another offset.
        /// </summary>
        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            OnValueChanged();
        }

        #endregion

        #region Virtual events

        /// <summary>
        /// The event carries no old or new value, so handlers read Value themselves.
        /// </summary>
        protected void OnValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
