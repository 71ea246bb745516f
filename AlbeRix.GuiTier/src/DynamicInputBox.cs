using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlbeRix.GuiTier
{
    /// <summary>
    /// Asks the user for one value. Only the style <see cref="DynamicInputBoxStyle.Text"/> is
    /// offered, for a text that must not be blank.
    /// </summary>
    public class DynamicInputBox : Form
    {
        private TextBox textBox;
        private Button okBtn;

        public DynamicInputBox(string title, string prompt, string defaultValue, DynamicInputBoxStyle style)
        {
            if (style != DynamicInputBoxStyle.Text)
            {
                throw new NotSupportedException($"The input box style {style} is not offered.");
            }
            this.InitializeComponent(prompt);
            this.Text = title;
            this.textBox.Text = defaultValue ?? "";
        }

        public string Value
        {
            get { return this.textBox.Text.Trim(); }
        }

        /// <summary>
        /// Returns the value entered, or null when the user cancels.
        /// </summary>
        public static string Show(IWin32Window owner, string title, string prompt, string defaultValue)
        {
            using (var box = new DynamicInputBox(title, prompt, defaultValue, DynamicInputBoxStyle.Text))
            {
                return box.ShowDialog(owner) == DialogResult.OK ? box.Value : null;
            }
        }

        private void InitializeComponent(string prompt)
        {
            var promptLabel = new Label { Text = prompt, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(0, 0, 0, 4) };
            this.textBox = new TextBox { Dock = DockStyle.Top };
            this.textBox.TextChanged += (s, e) => this.okBtn.Enabled = this.Value.Length > 0;
            this.okBtn = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false };

            this.Controls.Add(this.textBox);
            this.Controls.Add(promptLabel);
            InitializeOkCancelDialog(this, this.okBtn, new Size(360, 100));
        }

        /// <summary>
        /// Adds OK and Cancel below the content of a dialog of this tier and sets what they share.
        /// </summary>
        internal static void InitializeOkCancelDialog(Form dlg, Button okBtn, Size clientSize)
        {
            var cancelBtn = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttonPanel.Controls.AddRange(new Control[] { cancelBtn, okBtn });
            dlg.Controls.Add(buttonPanel);
            dlg.AcceptButton = okBtn;
            dlg.CancelButton = cancelBtn;
            dlg.ClientSize = clientSize;
            dlg.Padding = new Padding(8);
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
            dlg.MaximizeBox = false;
            dlg.MinimizeBox = false;
            dlg.ShowInTaskbar = false;
            dlg.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
