/*
 * Collects PDF layout options (page size, four margins, column separator width and rule width,
 * font size) and hands them to the engine to render the chronology outline when Next is clicked.
 * The PdfRendererOptions property converts between the controls and an options object. Load fills
 * the controls from UserData, and FormClosing writes them back, so the choices are kept whether
 * the user generates or cancels. UpdateCtrls disables Next and shows the red hint while the
 * separator width is below its rule width.
 */
using SellaTo.Engine;
using SellaTo.Output;
using SellaTo.Output.Pdf;
using SellaTo.Settings;
using SellaTo.Utils.Formatters;
using SellaTo.Utils.Formatters.Deu;
using SellaTo.Utils.Formatters.Eng;
using System;
using System.Windows.Forms;

namespace AlbeRix.GuiTier
{
    public partial class PdfPublicationDlg : Form
    {
        private readonly SolteniaEngine solteniaEngine;
        private readonly ChronologyOutline chronologyOutline;
        private readonly DateTimeFormatter formatter;

        public PdfPublicationDlg(SolteniaEngine solteniaEngine, ChronologyOutline chronologyOutline)
        {
            // Both arguments are checked before InitializeComponent, so a null throws before any
            // control is created.
            if (solteniaEngine == null)
            {
                throw new ArgumentNullException(nameof(solteniaEngine));
            }

            if (chronologyOutline == null)
            {
                throw new ArgumentNullException(nameof(chronologyOutline));
            }

            InitializeComponent();

            this.solteniaEngine = solteniaEngine;
            this.chronologyOutline = chronologyOutline;
            // One formatter, chosen from the outline's language, serves the whole dialog;
            // OkBtn_Click configures it and then passes it to the engine.
            formatter = DateTimeFormatterFactory.CreateFormatter(chronologyOutline.Language);

            // Evaluates the designer defaults (width 3, rule 0.3) once so the hint starts hidden
            // and Next enabled; it needs the controls that InitializeComponent created.
            UpdateCtrls();
        }

        /// <summary>
        /// The getter builds a fresh object on each read; any state other than Letter maps to A4,
        /// and any font button other than 12 or 11 maps to 10.
        /// </summary>
        private PdfRendererOptions PdfRendererOptions
        {
            get
            {
                PdfRendererOptions pdfRendererOptions = new PdfRendererOptions();

                if (pdfLetterSizeRadioBtn.Checked)
                {
                    pdfRendererOptions.StandardPageSize = PageSize.letterpaper;
                }
                else
                {
                    pdfRendererOptions.StandardPageSize = PageSize.a4paper;
                }

                pdfRendererOptions.MarginTop = marginTopNumericUpDown.Value;
                pdfRendererOptions.MarginLeft = marginLeftNumericUpDown.Value;
                pdfRendererOptions.MarginRight = marginRightNumericUpDown.Value;
                pdfRendererOptions.MarginBottom = marginBottomNumericUpDown.Value;

                pdfRendererOptions.ColumnSeparatorWidth = columnSeparatorWidthNumericUpDown.Value;
                pdfRendererOptions.ColumnSeparatorRuleWidth = columnSeparatorVerticalLineWidthNumericUpDown.Value;

                if (pdfFontsize12RadioBtn.Checked)
                {
                    pdfRendererOptions.StandardFontSize = 12;
                }
                else if (pdfFontsize11RadioBtn.Checked)
                {
                    pdfRendererOptions.StandardFontSize = 11;
                }
                else
                {
                    pdfRendererOptions.StandardFontSize = 10;
                }

                return pdfRendererOptions;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(PdfRendererOptions));
                }

                // Any page size other than A4 selects Letter, and a font size other than 12 or 11
                // selects 10; a margin outside 0–999 or a separator value outside 0–99 makes
                // NumericUpDown throw.
                if (value.StandardPageSize == PageSize.a4paper)
                {
                    pdfA4SizeRadioBtn.Checked = true;
                }
                else
                {
                    pdfLetterSizeRadioBtn.Checked = true;
                }

                marginTopNumericUpDown.Value = value.MarginTop;
                marginLeftNumericUpDown.Value = value.MarginLeft;
                marginRightNumericUpDown.Value = value.MarginRight;
                marginBottomNumericUpDown.Value = value.MarginBottom;

                // Each assignment raises ValueChanged and re-runs UpdateCtrls, so loading width
                // 0.2 with rule 0.5 shows the hint and disables Next.
                columnSeparatorWidthNumericUpDown.Value = value.ColumnSeparatorWidth;
                columnSeparatorVerticalLineWidthNumericUpDown.Value = value.ColumnSeparatorRuleWidth;

                if (value.StandardFontSize == 12)
                {
                    pdfFontsize12RadioBtn.Checked = true;
                }
                else if (value.StandardFontSize == 11)
                {
                    pdfFontsize11RadioBtn.Checked = true;
                }
                else
                {
                    pdfFontsize10RadioBtn.Checked = true;
                }
            }
        }

        private void PdfPublicationDlg_Load(object sender, EventArgs e)
        {
            PdfRendererOptions = UserData.PdfRendererOptions;
        }

        /// <summary>
        /// Runs on Cancel, on the window's close box and after OkBtn_Click's Close, so the current
        /// options are stored in every case.
        /// </summary>
        private void PdfPublicationDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving the values when the form closes
            UserData.PdfRendererOptions = PdfRendererOptions;
        }

        private void ColumnSeparatorWidthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateCtrls();
        }

        private void ColumnSeparatorVerticalLineWidthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateCtrls();
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // The date and time settings are applied to the formatter before generation so the PDF
            // uses them.
            UserData.ApplyDateTimeFormatSettings(formatter);

            solteniaEngine.GeneratePdf(chronologyOutline, formatter, PdfRendererOptions);

            // Close raises FormClosing, which saves the options just used.
            Close();
        }

        private void UpdateCtrls()
        {
            // Equal values are allowed (0.3 and 0.3 keep Next enabled), as are 0 and 0 for no
            // line; the two assignments are exact opposites.
            hintColumnWidthLabel.Visible = columnSeparatorWidthNumericUpDown.Value < columnSeparatorVerticalLineWidthNumericUpDown.Value;

            OkBtn.Enabled = columnSeparatorWidthNumericUpDown.Value >= columnSeparatorVerticalLineWidthNumericUpDown.Value;
        }
    }
}
