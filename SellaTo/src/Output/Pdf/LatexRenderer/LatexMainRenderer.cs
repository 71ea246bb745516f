/*
 * Produces the complete LaTeX document for a PdfOutputModel. It builds a Chronology from the
 * model's columns and sets up a LatexChronologyRenderer. It then fills LatexTemplates.Main with
 * font size, paper, babel languages, geometry paper and margins. The rendered chronology is
 * inserted last.
 */
using SellaTo.Utils;
using System;
using System.Linq;

namespace SellaTo.Output.Pdf.LatexRenderer
{
	public class LatexMainRenderer : LatexRenderer
	{
		private readonly PdfOutputModel pdfOutputModel;

        public LatexMainRenderer(PdfOutputModel pdfOutputModel)
		{
			if (pdfOutputModel == null)
			{
				throw new ArgumentNullException("pdfOutputModel");
			}
			this.pdfOutputModel = pdfOutputModel;
		}

		public override LatexString RenderLaTeX()
		{
			// At least one column is required; an empty model throws NotSupportedException.
			if (!pdfOutputModel.Columns.Any())
			{
				// Currently not supported.
				throw new NotSupportedException("LaTeX output requires a chronology outline with at least one column.");
			}

			var chronology = new Chronology(new StandardChronologyPartition(), pdfOutputModel.Title,
				pdfOutputModel.Columns.ToArray());
			var chronologyRenderer = new LatexChronologyRenderer(chronology, pdfOutputModel.DateTimeFormatter,
				pdfOutputModel.Options.ColumnSeparatorWidth, pdfOutputModel.Options.ColumnSeparatorRuleWidth);
			chronologyRenderer.InsertGeneratedWithSoltenia = pdfOutputModel.InsertGeneratedWithSoltenia;

			string mainStr = LatexTemplates.Main;
			mainStr = mainStr.Replace("^dc_fnt_size^", String.Format("{0}pt", pdfOutputModel.Options.StandardFontSize));
			mainStr = mainStr.Replace("^dc_paper^", pdfOutputModel.Options.StandardPageSize.ToString());
			// The chronology must exist before this call, because the babel language list comes
			// from the standard language together with the chronology's event languages.
			var babelLangRenderer = new LatexBabelLanguageRenderer(pdfOutputModel.DateTimeFormatter.StandardLanguage, chronology.EventLanguages);
			mainStr = mainStr.Replace("^babel_lang^", babelLangRenderer.RenderLaTeX().LatexText);
			// Only A4 and US letter map to a geometry paper name; any other page size throws
			// NotImplementedException.
			switch (pdfOutputModel.Options.StandardPageSize)
			{
				case PageSize.a4paper:
					mainStr = mainStr.Replace("^geometry_paper^", "a4paper");
					break;
				case PageSize.letterpaper:
					mainStr = mainStr.Replace("^geometry_paper^", "letterpaper");
					break;
				default:
					throw new NotImplementedException("Missing code for pdfOutputModel.Options.StandardPageSize in LatexMainRenderer.RenderLaTeX().");
			}
			// Margins use invariant culture so the decimal separator is always a point.
			mainStr = mainStr.Replace("^left_mm^", pdfOutputModel.Options.MarginLeft.ToString(System.Globalization.CultureInfo.InvariantCulture));
			mainStr = mainStr.Replace("^right_mm^", pdfOutputModel.Options.MarginRight.ToString(System.Globalization.CultureInfo.InvariantCulture));
			mainStr = mainStr.Replace("^top_mm^", pdfOutputModel.Options.MarginTop.ToString(System.Globalization.CultureInfo.InvariantCulture));
			mainStr = mainStr.Replace("^bottom_mm^", pdfOutputModel.Options.MarginBottom.ToString(System.Globalization.CultureInfo.InvariantCulture));
			// Because the chronology is inserted last, the earlier replacements never scan its
			// text.
			mainStr = mainStr.Replace("^chronology^", chronologyRenderer.RenderLaTeX().LatexText);

			return new LatexString { LatexText = mainStr };
		}
	}
}
