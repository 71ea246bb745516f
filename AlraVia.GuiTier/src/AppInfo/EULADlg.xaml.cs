/*
 * Modal WPF dialog that displays license text supplied by the caller and reports acceptance
 * through its dialog result.
 */
using System.Windows;

namespace AlraVia.GuiTier.AppInfo
{
    /// <summary>
    /// Interaktionslogik für EULADlg.xaml
    /// </summary>
    public partial class EulaDlg : Window
    {
        public EulaDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the text box directly, so it must be set after construction has loaded
        /// the controls.
        /// </summary>
        public string EulaText
        {
            get { return eulaTextBox.Text; }
            set { eulaTextBox.Text = value;  }
        }

        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the dialog and makes ShowDialog return true.
            this.DialogResult = true;
        }
    }
}
