/*
 * Shows a list for picking one item plus an optional checkbox, with OK and Cancel from
 * DynamicInputBox.InitializeOkCancelDialog; after OK the caller reads SelectedItem and Checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AlbeRix.GuiTier
{
    /// <summary>
    /// Lets the user choose one item of a list, with an optional option below it.
    /// </summary>
    public class ChoiceDlg : Form
    {
        private ListBox listBox;
        private CheckBox checkBox;
        private Button okBtn;

        /// <param name="displayMember">The property shown for each item; null shows ToString().</param>
        /// <param name="checkBoxText">The text of the option; null shows no option.</param>
        public ChoiceDlg(string title, string prompt, IEnumerable<object> items, string displayMember, string checkBoxText)
        {
            this.InitializeComponent(prompt, checkBoxText);
            this.Text = title;
            // Copied into a list, since ListBox.DataSource takes an IList or IListSource rather
            // than a bare sequence.
            this.listBox.DataSource = items.ToList();
            if (displayMember != null)
            {
                this.listBox.DisplayMember = displayMember;
            }
            // An empty list leaves OK disabled, and the DoubleClick handler checks the same flag
            // before closing with OK.
            this.okBtn.Enabled = this.listBox.Items.Count > 0;
        }

        public object SelectedItem
        {
            get { return this.listBox.SelectedItem; }
            set { this.listBox.SelectedItem = value; }
        }

        public bool Checked
        {
            get { return this.checkBox.Checked; }
            set { this.checkBox.Checked = value; }
        }

        /// <summary>
        /// The Fill list box is added first, so it is docked last and gets the space the label,
        /// checkbox and button panel leave.
        /// </summary>
        private void InitializeComponent(string prompt, string checkBoxText)
        {
            var promptLabel = new Label { Text = prompt, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(0, 0, 0, 4) };
            this.listBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            this.listBox.DoubleClick += (s, e) => { if (this.okBtn.Enabled) this.DialogResult = DialogResult.OK; };
            this.checkBox = new CheckBox { Text = checkBoxText, Dock = DockStyle.Bottom, AutoSize = true, Visible = checkBoxText != null };
            this.okBtn = new Button { Text = "OK", DialogResult = DialogResult.OK };

            this.Controls.Add(this.listBox);
            this.Controls.Add(promptLabel);
            this.Controls.Add(this.checkBox);
            DynamicInputBox.InitializeOkCancelDialog(this, this.okBtn, new Size(420, 260));
        }
    }
}
