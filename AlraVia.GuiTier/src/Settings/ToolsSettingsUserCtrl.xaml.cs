/*
 * Shows the HTML editor path and the lualatex path in two text boxes and converts them to and from
 * a ToolsConfigs value through the Settings property. The two browse handlers fill a box by
 * letting the user pick a file, starting in Program Files, so the next read of Settings picks up
 * the chosen path.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using SellaTo.Settings;
using Microsoft.Win32;

namespace AlraVia.GuiTier.Settings
{
    /// <summary>
    /// Interaction logic for ToolsSettingsUserCtrl.xaml
    /// </summary>
    public partial class ToolsSettingsUserCtrl : UserControl
    {
        public ToolsSettingsUserCtrl()
        {
            this.InitializeComponent();
        }

        public ToolsConfigs Settings
        {
            // A new ToolsConfigs is built from the current box text on every read, so typed and
            // browsed edits are both included and nothing is cached.
            get => new ToolsConfigs(this.htmlEditorTextBox.Text, this.lualatexTextBox.Text);
            set
            {
                this.htmlEditorTextBox.Text = value.HtmlEditorPath;
                this.lualatexTextBox.Text = value.LualatexPath;
            }
        }

        private void htmlEditorBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog()
            {
                Title = "Specify the path to the HTML editor",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
            };

            // ShowDialog returns a nullable bool, so a cancelled or closed dialog (false or null)
            // leaves the box text unchanged.
            if (dialog.ShowDialog() == true)
            {
                this.htmlEditorTextBox.Text = dialog.FileName;
            }
        }

        private void lualatexBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog()
            {
                Title = "Specify the path to lualatex.exe",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
            };

            // The same rule applies here: only a confirmed choice replaces the lualatex path.
            if (dialog.ShowDialog() == true)
            {
                this.lualatexTextBox.Text = dialog.FileName;
            }
        }
    }
}
