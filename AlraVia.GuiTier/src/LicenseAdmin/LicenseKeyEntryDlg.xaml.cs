/*
 * Collects a license key typed into seven four-character boxes and exposes their joined text as a
 * LicenseKey. Typed input is limited to ASCII letters and digits, and a capital O becomes zero. OK
 * is enabled only when all seven boxes hold exactly four characters. A paste handler on each box
 * spreads a complete valid key across all seven boxes, or lets a paste of plain letters and digits
 * go into the focused box.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SellaTo.Auth;

namespace AlraVia.GuiTier.LicenseAdmin
{
    public partial class LicenseKeyEntryDlg
    {
        public LicenseKeyEntryDlg()
        {
            InitializeComponent();

            DataObject.AddPastingHandler(SerialTextBox1, OnPaste);
            DataObject.AddPastingHandler(SerialTextBox2, OnPaste);
            DataObject.AddPastingHandler(SerialTextBox3, OnPaste);
            DataObject.AddPastingHandler(SerialTextBox4, OnPaste);
            DataObject.AddPastingHandler(SerialTextBox5, OnPaste);
            DataObject.AddPastingHandler(SerialTextBox6, OnPaste);
            DataObject.AddPastingHandler(SerialTextBox7, OnPaste);

            SerialTextBox1.Focus();

            UpdateOkBtn();
        }

        public LicenseKey LicenseKey
        {
            get
            {
                // The groups are joined with no separators, so with OK enabled the text is 7 × 4 =
                // 28 characters.
                return
                    new LicenseKey(
                        SerialTextBox1.Text + SerialTextBox2.Text + SerialTextBox3.Text + SerialTextBox4.Text +
                        SerialTextBox5.Text + SerialTextBox6.Text + SerialTextBox7.Text);
            }
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            // Only pastes that offer Unicode text, with format conversion allowed, are examined;
            // anything else goes ahead unchanged.
            if (e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
            {
                var text = (e.SourceDataObject.GetData(DataFormats.UnicodeText) as string).Trim();

                var licenseKey = new LicenseKey(text);
                if (licenseKey.IsValid(Enumerable.Empty<string>()))
                {
                    // Offsets 0, 5, 10 … 30 skip one character after each group, so the key's
                    // string form is taken to be seven four-character groups with one separator
                    // between them (34 characters). For example, group two starts at 5, after
                    // characters 0–3 and the separator at 4.
                    SerialTextBox1.Text = licenseKey.ToString().Substring(0, 4);
                    SerialTextBox2.Text = licenseKey.ToString().Substring(5, 4);
                    SerialTextBox3.Text = licenseKey.ToString().Substring(10, 4);
                    SerialTextBox4.Text = licenseKey.ToString().Substring(15, 4);
                    SerialTextBox5.Text = licenseKey.ToString().Substring(20, 4);
                    SerialTextBox6.Text = licenseKey.ToString().Substring(25, 4);
                    SerialTextBox7.Text = licenseKey.ToString().Substring(30, 4);

                    // The boxes were filled directly, so the default paste is cancelled to stop
                    // the whole text also going into the focused box.
                    e.CancelCommand();
                }
                else
                {
                    // Not a complete valid key: a paste containing anything besides ASCII letters
                    // and digits is blocked. Otherwise the trimmed text replaces the pasted data,
                    // so surrounding whitespace is not inserted.
                    var regEx = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9]*$");
                    if (!regEx.IsMatch(text))
                    {
                        e.CancelCommand();
                    }
                    else
                    {
                        var trimmedData = new DataObject();

                        trimmedData.SetData(DataFormats.Text, text);
                        e.DataObject = trimmedData;
                    }
                }
            }
        }

        private void SerialTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The pattern is anchored only at the start, so only the first character of each text
            // input decides whether it is blocked.
            var regEx = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9]");
            e.Handled = !regEx.IsMatch(e.Text);
        }

        private void SerialTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!(sender is TextBox))
            {
                return;
            }
            // "O" wird zu "0"
            var textBox = (TextBox) sender;
            // Assigning Text moves the caret, so its position is saved first. The replacement
            // swaps one character for one, so the old index is still valid. Lowercase "o" is not
            // replaced.
            var caretIndex = textBox.CaretIndex;

            textBox.Text = textBox.Text.Replace("O", "0");
            textBox.CaretIndex = caretIndex;

            UpdateOkBtn();
        }

        private void UpdateOkBtn()
        {
            // Only the length is checked here; LicenseKeyAdminDlg checks whether the key is valid
            // after the dialog closes.
            okBtn.IsEnabled =
                SerialTextBox1.Text.Length == 4 &&
                SerialTextBox2.Text.Length == 4 &&
                SerialTextBox3.Text.Length == 4 &&
                SerialTextBox4.Text.Length == 4 &&
                SerialTextBox5.Text.Length == 4 &&
                SerialTextBox6.Text.Length == 4 &&
                SerialTextBox7.Text.Length == 4;
        }

        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
