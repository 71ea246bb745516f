using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using SellaTo.Output.Pdf;
using SellaTo.Output.Pdf.LatexRenderer;
using SellaTo.Settings;
using SellaTo.Utils;

namespace AlbeRix.GuiTier
{
    /// <summary>
    /// A dialog that shows the standard and error outputs produced by the Pdf document generating engine
    /// and offers the user the possibility to save the LaTeX source, the Pdf output file and to open the Pdf document.
    /// </summary>
    public partial class PdfGeneratorDlg : Form
    {
        #region Data members
        /// <summary>
        /// The data object that represents the knowledge in the document to generate.
        /// </summary>
        private readonly PdfOutputModel pdfOutputModel;
        /// <summary>
        /// String containing the path to the directory in which the generating engine runs.
        /// Valid only after successful instantiation.
        /// </summary>
        private readonly string workingDirectory;
        /// <summary>
        /// String containing the path to the directory where the outup is created.
        /// The directory must exist, must have writing permission and cannot end with a slash.
        /// Valid only after successful instantiation.
        /// </summary>
        private readonly string outputDirectory;
        /// <summary>
        /// The output engine process.
        /// Gets a non-null value after the successful start of the engine and resets theni to null after the process exits.
        /// </summary>
        private GuiProcessWrapper outputEngine;
        /// <summary>
        /// The filename (without extension) under which the LaTeX source text is saved.
        /// </summary>
        private string latexFilenameWithoutExtension;
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the PdfGeneratorDlg class.
        /// </summary>
        /// <param name="pdfOutputModel">The data object that represents the knowledge in the document to generate</param>
        /// <exception cref="ArgumentNullException">pdfOutputModel is null</exception>
        /// <exception cref="InvalidOperationException">lualatex.exe not found</exception>
        /// <exception cref="DirectoryNotFoundException">directory for temporary output files not found or
        ///                                              the working or output directory does not exist</exception>
        public PdfGeneratorDlg(PdfOutputModel pdfOutputModel)
        {
            if (pdfOutputModel == null)
                throw new ArgumentNullException("pdfOutputModel");

            // Verify the existence of the compiler executable and of the directory for the temporary output files.
            if (! File.Exists(UserData.LualatexPath))
                throw new InvalidOperationException("lualatex.exe not found.");

            InitializeComponent();

            if (! Directory.Exists(UserData.TempPath))
                throw new DirectoryNotFoundException("Directory for temporary output files not found.");

            // Determine and verify the working directory:
            this.workingDirectory = UserData.TempPath.TrimEnd(Path.DirectorySeparatorChar);
            this.outputDirectory  = UserData.TempPath.TrimEnd(Path.DirectorySeparatorChar);

            if (! Directory.Exists(this.workingDirectory))
                throw new DirectoryNotFoundException("Working directory not found: \"" + this.workingDirectory + "\".");

            if (! Directory.Exists(this.outputDirectory))
                throw new DirectoryNotFoundException("Output directory not found: \"" + this.outputDirectory + "\".");

            // Save the output model in a private member and proceed with the UI initialization:
            this.pdfOutputModel = pdfOutputModel;

            this.msgSplitContainer.Panel2Collapsed = true;
            this.msgSplitContainer.Panel2.Hide();
        }
        #endregion


        #region Event handlers
        private void PdfGeneratorDlg_Load(object sender, EventArgs e)
        {
            this.msgSplitContainer.SplitterDistance = UserData.PdfGeneratorSplitterDistance;
        }

        private void PdfGeneratorDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            UserData.PdfGeneratorSplitterDistance = this.msgSplitContainer.SplitterDistance;
        }

        private void PdfGeneratorDlg_Shown(object sender, EventArgs e)
        {
            // Show a wait cursor.
            this.UseWaitCursor = true;

            // Prepare the dialog for the output engine run:
            this.stdOutTextBox.Text = "";
            this.stdErrTextBox.Text = "";
            this.closeCheckBox.Visible = false;
            this.resultLabel.Visible = false;
            this.saveLatexBtn.Visible = false;
            this.saveBtn.Visible = false;
            this.saveAndShowBtn.Visible = false;
            this.showBtn.Visible = false;
            this.CancelBtn.Enabled = false;

            // Produce the LaTeX source text of the document:
            LatexString latexSourceText = new LatexMainRenderer(this.pdfOutputModel).RenderLaTeX();

            try
            {   // Save the LaTeX source to a file in the working directory:
                this.latexFilenameWithoutExtension = System.Guid.NewGuid().ToString();
                string latexInputFilePath = Path.Combine(UserData.TempPath, this.latexFilenameWithoutExtension + ".tex");

                using (StreamWriter writer = new StreamWriter(latexInputFilePath))
                {
                    writer.Write(latexSourceText.LatexText);
                }

                // Create and configure the output engine process:
                this.outputEngine = new GuiProcessWrapper();
                this.outputEngine.FileName = UserData.LualatexPath;
                this.outputEngine.Arguments =
                    String.Format("--interaction=nonstopmode --shell-escape --output-directory=\"{0}\" \"{1}\"",
                                  this.outputDirectory, latexInputFilePath);
                this.outputEngine.WorkingDirectory = this.workingDirectory;
                this.outputEngine.OutputDataReceived += outputEngine_OutputDataReceived;
                this.outputEngine.ErrorDataReceived += outputEngine_ErrorDataReceived;
                this.outputEngine.Exited += outputEngine_Exited;

                // Start the process and its supervising thread ("fire and forget"):
                this.outputEngine.StartProcess();
            }
            catch (System.Exception ex)
            {   // rethrowing the exception in the event handler loses its original source
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void outputEngine_OutputDataReceived(object sender, StringEventArgs e)
        {
            // Prevent text from dropping off from the beginning if there are too many output lines:
            if (this.stdOutTextBox.Text.Length > this.stdOutTextBox.MaxLength * 0.9)
            {
                this.stdOutTextBox.Text = "[... some output omitted ...]" + Environment.NewLine +
                                          String.Join(Environment.NewLine, this.stdOutTextBox.Lines.Skip(Convert.ToInt32(this.stdOutTextBox.Lines.Length * 0.3) + 1).ToArray());

            }

            this.stdOutTextBox.AppendText(e.Str + Environment.NewLine);
        }

        private void outputEngine_ErrorDataReceived(object sender, StringEventArgs e)
        {
            this.msgSplitContainer.Panel2Collapsed = false;
            this.msgSplitContainer.Panel2.Show();

            // Prevent text from dropping off from the beginning if there are too many output lines:
            if (this.stdErrTextBox.Text.Length > this.stdErrTextBox.MaxLength * 0.9)
            {
                this.stdErrTextBox.Text = "[... some output omitted ...]" + Environment.NewLine +
                                          String.Join(Environment.NewLine, this.stdErrTextBox.Lines.Skip(Convert.ToInt32(this.stdErrTextBox.Lines.Length * 0.3) + 1).ToArray());

            }

            this.stdErrTextBox.AppendText(e.Str + Environment.NewLine);
        }

        private void outputEngine_Exited(object sender, ProcessExitEventArgs e)
        {
            this.CancelBtn.Enabled = true;

            if (e.ExitCode == 0)
            {   // The LaTeX compilation was successful; show the buttons for saving and viewing the results:
                this.resultLabel.Text = "The operation of generating a PDF document was successful. -- What next?";
                this.resultLabel.BackColor = System.Drawing.Color.DarkGreen;
                this.resultLabel.Visible = true;

                this.closeCheckBox.Visible = true;
                this.saveLatexBtn.Visible = true;
                this.saveBtn.Visible = true;
                this.saveAndShowBtn.Visible = true;
                this.showBtn.Visible = true;
                this.CancelBtn.Enabled = true;

                this.saveAndShowBtn.Focus();
            }
            else
            {   // The LaTeX compilation failed
                this.resultLabel.Text = "The operation of generating a PDF document failed";
                this.resultLabel.BackColor = System.Drawing.Color.Red;
                this.resultLabel.Visible = true;
                this.CancelBtn.Enabled = true;
            }

            // Turn off the wait cursor.
            this.UseWaitCursor = false;

            // If we get here, the process has already exited.
            this.outputEngine = null;
        }


        private void saveLatexBtn_Click(object sender, EventArgs e)
        {
            string latexInputPath = Path.Combine(UserData.TempPath, this.latexFilenameWithoutExtension + ".tex");

            if (this.SaveLatex(latexInputPath) != "" && this.closeCheckBox.Checked)
                this.DialogResult = DialogResult.OK;
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            string pdfInputPath = Path.Combine(UserData.TempPath, this.latexFilenameWithoutExtension + ".pdf");

            if (this.SavePdf(pdfInputPath) != "" && this.closeCheckBox.Checked)
                this.DialogResult = DialogResult.OK;
        }

        private void saveAndShowBtn_Click(object sender, EventArgs e)
        {
            string pdfInputPath = Path.Combine(UserData.TempPath, this.latexFilenameWithoutExtension + ".pdf");

            // Save the PDF file and open it from the saving location in a separate process:
            string newPdfDocPath = SavePdf(pdfInputPath);

            if (newPdfDocPath != "")
            {
                Process.Start(newPdfDocPath);

                if (this.closeCheckBox.Checked)
                    this.DialogResult = DialogResult.OK;
            }
        }

        private void showBtn_Click(object sender, EventArgs e)
        {   // Show the PDF file in the temporary folder in a separate process:
            Process.Start(Path.Combine(UserData.TempPath, this.latexFilenameWithoutExtension + ".pdf"));

            if (this.closeCheckBox.Checked)
                this.DialogResult = DialogResult.OK;
        }
        #endregion


        #region Private non-UI utility methods
        /// <summary>
        /// Offers the user the possibility to save the the generated LaTeX source.
        /// </summary>
        /// <param name="sourceLatexFilePath">String containing the full path to the LaTeX source file in the working directory</param>
        /// <returns>String containing the path to the saved LaTeX source file to which the user has chosen,
        ///          or an empty string if the user has cancelled</returns>
        private string SaveLatex(string sourceLatexFilePath)
        {
            this.saveFileDialog.Filter = String.Format("LaTeX Files (*.{0})|*.{0}|All files (*.*)|*.*", "tex");
            this.saveFileDialog.DefaultExt = "tex";
            this.saveFileDialog.Title = "Save the LaTeX source file";
            this.saveFileDialog.OverwritePrompt = true;
            this.saveFileDialog.InitialDirectory = UserData.LatexOutputFolder;
            bool titleIsValidName = (!String.IsNullOrEmpty(this.pdfOutputModel.Title)) && (this.pdfOutputModel.Title.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0);
            this.saveFileDialog.FileName = titleIsValidName ? (this.pdfOutputModel.Title + ".tex") : Path.GetFileNameWithoutExtension(this.pdfOutputModel.KbFilename) + ".tex";

            if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
                return "";

            string newLatexPath = this.saveFileDialog.FileName;

            if (newLatexPath != sourceLatexFilePath)
            {
                try
                {
                    UserData.LatexOutputFolder = Path.GetDirectoryName(newLatexPath);
                    File.Copy(sourceLatexFilePath, newLatexPath, true);
                }
                catch (System.Exception)
                {
                    MessageBox.Show("Failed to save the LaTeX source file to the specified location.", "Failure notification",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return "";
                }
            }

            return newLatexPath;
       }

        /// <summary>
        /// Offers the user the possibility to save the generated PDF document.
        /// </summary>
        /// <param name="sourcePdfFilePath">String containing the full path to the PDF file in the working directory</param>
        /// <returns>String containing the path to the saved PDF document to which the user has chosen,
        ///          or an empty string if the user has cancelled</returns>
        private string SavePdf(string sourcePdfFilePath)
        {
            this.saveFileDialog.Filter = String.Format("PDF Files (*.{0})|*.{0}|All files (*.*)|*.*", "pdf");
            this.saveFileDialog.DefaultExt = "pdf";
            this.saveFileDialog.Title = "Save the PDF document";
            this.saveFileDialog.OverwritePrompt = true;
            this.saveFileDialog.InitialDirectory = UserData.PdfOutputFolder;
            bool titleIsValidName = (!String.IsNullOrEmpty(this.pdfOutputModel.Title)) && (this.pdfOutputModel.Title.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0);
            this.saveFileDialog.FileName = titleIsValidName ? (this.pdfOutputModel.Title + ".pdf") : Path.GetFileNameWithoutExtension(this.pdfOutputModel.KbFilename) + ".pdf";

            if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
                return "";

            string newPdfDocPath = this.saveFileDialog.FileName;

            if (newPdfDocPath != sourcePdfFilePath)
            {
                try
                {
                    UserData.PdfOutputFolder = Path.GetDirectoryName(newPdfDocPath);
                    File.Copy(sourcePdfFilePath, newPdfDocPath, true);
                }
                catch (System.Exception)
                {
                    MessageBox.Show("Failed to save the PDF document to the specified location.", "Failure notification",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return "";
                }
            }

            return newPdfDocPath;
        }
        #endregion
    }
}
