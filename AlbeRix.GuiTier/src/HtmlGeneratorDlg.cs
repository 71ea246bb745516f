/*
 * Renders an HTML document from a knowledge base output model as soon as the dialog appears, shows
 * renderer progress in a bar, and writes the result to a GUID-named file in the user's temp
 * folder. It then offers three actions: save a copy, save a copy and open it in a configured
 * editor, or open the temp file with the default program. The constructor checks the temp folder
 * before anything runs. The Shown handler sets htmlFilenameWithoutExtension, and each button
 * handler rebuilds the temp file path from it. The action buttons are hidden until rendering
 * succeeds, and each action sets DialogResult to OK when the close checkbox is ticked, which
 * closes the modal dialog.
 */
using SellaTo.Output.Html;
using SellaTo.Output.Html.Renderer;
using SellaTo.Settings;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AlbeRix.GuiTier
{
    public class HtmlGeneratorDlg : Form
    {
        /// <summary>
        /// Supplied by the caller; read once for rendering and again in SaveHtml for the suggested
        /// file name.
        /// </summary>
        private readonly HtmlOutputModel htmlOutputModel;
        private readonly String workingDirectory;
        private readonly String outputDirectory;
        /// <summary>
        /// Set in the Shown handler only after RenderHtml returns, so it stays null if rendering
        /// throws.
        /// </summary>
        private String htmlFilenameWithoutExtension;

        /// <summary>
        /// Creates an instance of this dialog and executes the HTML output.
        /// See method HtmlGeneratorDlg_Shown for details on implementation.
        /// </summary>
        /// <param name="htmlOutputModel">Knowledge base output model.</param>
        public HtmlGeneratorDlg(HtmlOutputModel htmlOutputModel)
        {
            // Thrown before InitializeComponent, so no controls are created for a null model.
            if (htmlOutputModel == null)
            {
                throw new ArgumentNullException("htmlOutputModel");
            }

            InitializeComponent();

            // The raw setting is checked first; the trimmed copies below are checked again because
            // they are the values stored in the fields.
            if (!Directory.Exists(UserData.TempPath))
            {
                throw new DirectoryNotFoundException("Directory for temporary output files not found.");
            }

            // remove directory separators at the end of the path
            workingDirectory = UserData.TempPath.TrimEnd(Path.DirectorySeparatorChar);
            outputDirectory = UserData.TempPath.TrimEnd(Path.DirectorySeparatorChar);
            // TrimEnd removes every trailing separator, so "C:\Temp\\" becomes "C:\Temp".
            if (!Directory.Exists(workingDirectory))
            {
                throw new DirectoryNotFoundException("Working directory not found: \"" + workingDirectory + "\".");
            }
            if (!Directory.Exists(outputDirectory))
            {
                throw new DirectoryNotFoundException("Output directory not found: \"" + outputDirectory + "\".");
            }

            // Stored only after every directory check has passed.
            this.htmlOutputModel = htmlOutputModel;
        }

        /// <summary>
        /// Renders the HTML document, saves it to the disk and hanldes the user interactions afterwards.
        /// This method is called when the HtmlGenerator dialog is shown, i.e. right after it is opened.
        /// That method is not called OnLoad as we want show the progress bar in a modal dialog meaning
        /// that the main window is greyed out and still visible.
        /// </summary>
        private void HtmlGeneratorDlg_Shown(object sender, EventArgs e)
        {
            // The outer finally fills the bar and re-enables Cancel whether or not rendering
            // fails; with the control box removed, Cancel is the only way out after a failure.
            try
            {
                // Results and actions are hidden while rendering runs, and Cancel is disabled,
                // because RenderHtml runs synchronously on the UI thread.
                this.closeCheckBox.Visible = false;
                this.resultLabel.Visible = false;
                this.saveBtn.Visible = false;
                this.saveAndEditBtn.Visible = false;
                this.showBtn.Visible = false;
                this.CancelBtn.Enabled = false;

                HtmlMainRenderer htmlRenderer = new HtmlMainRenderer(htmlOutputModel);
                htmlRenderer.Progress += new EventHandler<HtmlRendererProgressEventArgs>(htmlRenderer_Progress);
                try
                {
                    // Progress events fire during this call, on the same thread.
                    String htmlOutput = htmlRenderer.RenderHtml();

                    // save the document to the disk in the temporary working directory
                    this.htmlFilenameWithoutExtension = Guid.NewGuid().ToString();
                    // The GUID gives each run its own file in the temp folder; the button handlers
                    // rebuild exactly this path.
                    using (StreamWriter sw = new StreamWriter(Path.Combine(UserData.TempPath, this.htmlFilenameWithoutExtension + ".html")))
                    {
                        sw.Write(htmlOutput);
                    }

                    resultLabel.Text = "The operation of generating an HTML document was successful. -- What next?";
                    resultLabel.BackColor = Color.DarkGreen;
                    resultLabel.Visible = true;

                    this.closeCheckBox.Visible = true;
                    this.saveBtn.Visible = true;
                    this.saveAndEditBtn.Visible = true;
                    this.showBtn.Visible = true;
                    // Focusing this button makes Enter trigger save-and-edit.
                    this.saveAndEditBtn.Focus();
                }
                catch (Exception ex)
                {
                    // On failure the action buttons stay hidden, so no handler can run with a null
                    // file name.
                    resultLabel.Text = "The operation of generating an HTML document failed";
                    resultLabel.BackColor = Color.Red;
                    resultLabel.Visible = true;

                    MessageBox.Show(ex.Message);
                }
            }
            finally
            {

                // Forced to 100 even after a failure, so the bar does not stall midway.
                this.progressBar.Value = 100;
                this.CancelBtn.Enabled = true;
            }
        }


        /// <summary>
        /// Handles the progress event and updates the progress bar.
        /// </summary>
        private void htmlRenderer_Progress(object sender, HtmlRendererProgressEventArgs e)
        {
            // ProgressBar keeps its default range of 0 to 100, and a value outside it throws
            // ArgumentOutOfRangeException.
            this.progressBar.Value = e.PercentProgress;
            // Forces a repaint, because the UI thread is busy rendering and cannot process paint
            // messages.
            this.Update();
        }

        /// <summary>
        /// Saves the generated HTML file to a location choosen by the user.
        /// Closes the dialog with a postive result if the option to close the dialog afterwards is chosen.
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            String sourceHtmlFilePath = Path.Combine(UserData.TempPath, this.htmlFilenameWithoutExtension + ".html");

            // SaveHtml returns "" on cancel or copy failure, so the dialog then stays open
            // regardless of the checkbox.
            if (this.SaveHtml(sourceHtmlFilePath) != "" && this.closeCheckBox.Checked)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Saves the generated HTML file to a location choosen by the user and tries to open the HTML editor.
        /// Closes the dialog with a postive result if the option to close the dialog afterwards is chosen.
        /// </summary>
        private void saveAndEditBtn_Click(object sender, EventArgs e)
        {
            String sourceHtmlFilePath = Path.Combine(UserData.TempPath, this.htmlFilenameWithoutExtension + ".html");
            String htmlFilePath = this.SaveHtml(sourceHtmlFilePath);

            if (htmlFilePath != "")
            {
                // A missing editor file gets the same message as a failed start, but the HTML has
                // already been saved at this point.
                if (File.Exists(UserData.HtmlEditorPath))
                {
                    using (Process proc = new Process())
                    {
                        proc.StartInfo.FileName = UserData.HtmlEditorPath;
                        // Quoted so a path containing spaces reaches the editor as one argument.
                        proc.StartInfo.Arguments = '"' + htmlFilePath + '"';
                        proc.StartInfo.Verb = "Open";
                        try
                        {
                            proc.Start();
                        }
                        catch (InvalidOperationException)
                        {
                            // Process.Start raises InvalidOperationException when no file name is
                            // set.
                            MessageBox.Show("Unable to start the HTML editor.\n\n" +
                                "Check the path to the HTML edtior specified in the settings dialog. To access the settings dialog chose 'Extras' " +
                                "and then 'Settings ...' from the menu bar. In the settings dialog go to the 'Pathes' tab.", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                        catch (Win32Exception)
                        {
                            // Win32Exception comes from the operating system failing to run the
                            // executable.
                            MessageBox.Show("There was an error in opening the HTML file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // Reached even when starting the editor failed, so a ticked checkbox still
                        // closes the dialog after the warning.
                        if (this.closeCheckBox.Checked)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                }
                else
                {
                    // The file was saved successfully, but the dialog stays open here so the user
                    // can fix the editor path and try again.
                    MessageBox.Show("Unable to start the HTML editor.\n\n" +
                        "Check the path to the HTML edtior specified in the settings dialog. To access the settings dialog chose 'Extras' " +
                        "and then 'Settings ...' from the menu bar. In the settings dialog go to the 'Pathes' tab.", "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the generated HTML document in the region specific default program 
        /// for *.html files (= the default browser for most cases).
        /// Closes the dialog with a postive result if the option to close the dialog afterwards is chosen.
        /// </summary>
        private void showBtn_Click(object sender, EventArgs e)
        {
            // open in default browser
            Process.Start(Path.Combine(UserData.TempPath, this.htmlFilenameWithoutExtension + ".html"));

            // Process.Start passes the .html path to the shell's file association; if it throws,
            // this check is never reached.
            if (this.closeCheckBox.Checked)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Opens a dialog to save the generated HTML document to the disk.
        /// </summary>
        /// <param name="sourceHtmlFilePath">filepath of the HTML document to be saved</param>
        /// <returns>the path the document was saved to, or an empty string if it was not saved</returns>
        private String SaveHtml(String sourceHtmlFilePath)
        {
            // Expands to "HTML Files (*.html)|*.html|All files (*.*)|*.*".
            saveHtmlDialog.Filter = string.Format("HTML Files (*.{0})|*.{0}|All files (*.*)|*.*", "html");
            saveHtmlDialog.DefaultExt = "html";
            saveHtmlDialog.Title = "Save the HTML document";

            // The user confirms overwriting here, which is why File.Copy below may overwrite
            // without asking again.
            saveHtmlDialog.OverwritePrompt = true;
            // Remembered from the last successful dialog, so repeated saves start in the same
            // folder.
            saveHtmlDialog.InitialDirectory = UserData.HtmlOutputFolder;

            // we try to use the map title for the filename
            Boolean validFilename = !String.IsNullOrEmpty(htmlOutputModel.Title) && htmlOutputModel.Title.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
            // A title "Map A" suggests "Map A.html"; a title "Q1: plan" contains ':' and falls
            // back to the knowledge base file, so "C:\kb\sample.kb" suggests "sample.html".
            saveHtmlDialog.FileName = validFilename ? htmlOutputModel.Title + ".html" : Path.GetFileNameWithoutExtension(htmlOutputModel.KbFilename) + ".html";

            if (saveHtmlDialog.ShowDialog() != DialogResult.OK)
            {
                return "";
            }
            else
            {
                String htmlFilePath = saveHtmlDialog.FileName;

                // If the user picks the temp file itself, nothing is copied and its path is
                // returned. The comparison is an exact, case-sensitive string match.
                if (htmlFilePath != sourceHtmlFilePath)
                {
                    try
                    {
                        // The folder is stored before the copy, so it is remembered even if the
                        // copy then fails.
                        UserData.HtmlOutputFolder = Path.GetDirectoryName(htmlFilePath);
                        System.IO.File.Copy(sourceHtmlFilePath, htmlFilePath, true);
                    }
                    catch (System.Exception)
                    {
                        // Any copy error is reported and turned into "", which callers treat as
                        // not saved.
                        MessageBox.Show("Failed to save the HTML document to the specified location.", "Failure notification", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return "";
                    }
                }

                return htmlFilePath;
            }
        }

        #region Designer Generated Code

        #region Dispose Members - Override the Form.Dispose method to dispose of the components.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-owned components are released only on explicit disposal, not on
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Instance Members - Private non-public data accessible to instances of this object.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel bottomPanel;
        /// <summary>
        /// Starts checked in the designer, so by default every action closes the dialog.
        /// </summary>
        private System.Windows.Forms.CheckBox closeCheckBox;
        private System.Windows.Forms.Label resultLabel;
        private System.Windows.Forms.Button saveAndEditBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.Button showBtn;
        /// <summary>
        /// Its DialogResult of Cancel closes the modal dialog without any click handler.
        /// </summary>
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Label generatingLabel;
        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// Reused for every save; SaveHtml resets its filter, title, folder and file name on each
        /// call.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveHtmlDialog;
        #endregion

        #region Instance Members - Methods accessible only to instances of the Form object.

        /// <summary>
        /// This method is called by the constructor to initialize the form's display components.
        /// </summary>
        private void InitializeComponent()
        {
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.closeCheckBox = new System.Windows.Forms.CheckBox();
            this.resultLabel = new System.Windows.Forms.Label();
            this.saveAndEditBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.showBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.generatingLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.saveHtmlDialog = new System.Windows.Forms.SaveFileDialog();
            this.bottomPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.closeCheckBox);
            this.bottomPanel.Controls.Add(this.resultLabel);
            this.bottomPanel.Controls.Add(this.saveAndEditBtn);
            this.bottomPanel.Controls.Add(this.saveBtn);
            this.bottomPanel.Controls.Add(this.showBtn);
            this.bottomPanel.Controls.Add(this.CancelBtn);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 74);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(864, 66);
            this.bottomPanel.TabIndex = 0;
            // 
            // closeCheckBox
            // 
            this.closeCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.closeCheckBox.AutoSize = true;
            this.closeCheckBox.Checked = true;
            this.closeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.closeCheckBox.Location = new System.Drawing.Point(12, 35);
            this.closeCheckBox.Name = "closeCheckBox";
            this.closeCheckBox.Size = new System.Drawing.Size(162, 17);
            this.closeCheckBox.TabIndex = 5;
            this.closeCheckBox.Text = "Close this window afterwards";
            this.closeCheckBox.UseVisualStyleBackColor = true;
            // 
            // resultLabel
            // 
            this.resultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.resultLabel.BackColor = System.Drawing.Color.DarkGreen;
            this.resultLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resultLabel.ForeColor = System.Drawing.Color.White;
            this.resultLabel.Location = new System.Drawing.Point(0, 0);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Padding = new System.Windows.Forms.Padding(3);
            this.resultLabel.Size = new System.Drawing.Size(864, 23);
            this.resultLabel.TabIndex = 4;
            this.resultLabel.Text = "The operation of generating an HTML document was successful. -- What next?";
            this.resultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // saveAndEditBtn
            // 
            this.saveAndEditBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveAndEditBtn.Location = new System.Drawing.Point(395, 31);
            this.saveAndEditBtn.Name = "saveAndEditBtn";
            this.saveAndEditBtn.Size = new System.Drawing.Size(185, 23);
            this.saveAndEditBtn.TabIndex = 1;
            this.saveAndEditBtn.Text = "Save the HTML to disk and edit it";
            this.saveAndEditBtn.UseVisualStyleBackColor = true;
            this.saveAndEditBtn.Click += new System.EventHandler(this.saveAndEditBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveBtn.Location = new System.Drawing.Point(204, 31);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(185, 23);
            this.saveBtn.TabIndex = 0;
            this.saveBtn.Text = "Save the HTML to disk";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // showBtn
            // 
            this.showBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.showBtn.Location = new System.Drawing.Point(586, 31);
            this.showBtn.Name = "showBtn";
            this.showBtn.Size = new System.Drawing.Size(185, 23);
            this.showBtn.TabIndex = 2;
            this.showBtn.Text = "Show the HTML";
            this.showBtn.UseVisualStyleBackColor = true;
            this.showBtn.Click += new System.EventHandler(this.showBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(777, 31);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.generatingLabel);
            this.mainPanel.Controls.Add(this.progressBar);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(864, 74);
            this.mainPanel.TabIndex = 1;
            // 
            // generatingLabel
            // 
            this.generatingLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.generatingLabel.AutoSize = true;
            this.generatingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.generatingLabel.Location = new System.Drawing.Point(371, 14);
            this.generatingLabel.Name = "generatingLabel";
            this.generatingLabel.Size = new System.Drawing.Size(123, 13);
            this.generatingLabel.TabIndex = 6;
            this.generatingLabel.Text = "Generating HTML ...";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.progressBar.Location = new System.Drawing.Point(251, 38);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(362, 23);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 0;
            // 
            // HtmlGeneratorDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(864, 140);
            this.ControlBox = false;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.bottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "HtmlGeneratorDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generating an HTML document ";
            this.Shown += new System.EventHandler(this.HtmlGeneratorDlg_Shown);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
