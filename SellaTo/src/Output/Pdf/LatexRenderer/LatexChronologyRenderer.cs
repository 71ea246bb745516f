/*
 * Renders a chronology as LaTeX built from LatexTemplates.Chronology. Column 0 holds periods and
 * columns 1 to n hold the event columns, and the \switchcolumn command moves between them.
 * RenderLaTeX fills the title, column count, separator widths, a fixed column width, the event
 * list and an optional footer. Period cells are wrapped in the formatter's standard language, and
 * event cells in each event's own language. Only German and English map to babel names; an
 * unmapped event language leaves that cell unwrapped.
 */
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Utils;
using SellaTo.Utils.Formatters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SellaTo.Output.Pdf.LatexRenderer
{
	public class LatexChronologyRenderer : LatexRenderer
	{
        #region Constructor and properties

        public LatexChronologyRenderer(Chronology chronology, DateTimeFormatter dateTimeFormatter,
			decimal columnSeparatorWidth, decimal columnSeparatorRuleWidth)
		{
			if (chronology == null)
			{
				throw new ArgumentNullException("chronology");
			}
			if (dateTimeFormatter == null)
			{
				throw new ArgumentNullException("dateTimeFormatter");
			}
			this.chronology = chronology;
			this.dateTimeFormatter = dateTimeFormatter;
			this.columnSeparatorWidth = columnSeparatorWidth;
			this.columnSeparatorRuleWidth = columnSeparatorRuleWidth;
		}

		private readonly Chronology chronology;
		private readonly DateTimeFormatter dateTimeFormatter;
		private readonly decimal columnSeparatorWidth;
		private readonly decimal columnSeparatorRuleWidth;

        public bool InsertGeneratedWithSoltenia { get; set; }

        #endregion

        public override LatexString RenderLaTeX()
		{
			var latexString = new LatexString
			{
				LatexText = LatexTemplates.Chronology
			};

			var publicationTitleRenderer = new LatexPublicationTitleRenderer(chronology.Headline);

			latexString.LatexText = latexString.LatexText.Replace("^publication_title^", publicationTitleRenderer.RenderLaTeX().LatexText);
			// One extra column is added for the period column. For example, 3 event columns
			// produce 4.
			latexString.LatexText = latexString.LatexText.Replace("^column_number^", Convert.ToString(chronology.Columns.Count() + 1));
			// Invariant culture keeps the decimal point, so 2.5 becomes "2.5mm" and not "2,5mm"
			// under a comma-decimal culture.
			latexString.LatexText = latexString.LatexText.Replace("^columnsep^", columnSeparatorWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + "mm");
			latexString.LatexText = latexString.LatexText.Replace("^columnseprule^", columnSeparatorRuleWidth.ToString(System.Globalization.CultureInfo.InvariantCulture) + "mm");
			// The column width is always a fixed 100pt, whatever the options say.
			latexString.LatexText = latexString.LatexText.Replace("^setcolumnwidth^", @"\setcolumnwidth{100pt}");
			latexString.LatexText = latexString.LatexText.Replace("^event_list^", RenderChronologyTable(chronology).LatexText);
			latexString.LatexText = latexString.LatexText.Replace("^generatedWithSoltenia^", RenderGeneratedWithSoltenia().LatexText);

			return latexString;
		}

		private LatexString RenderChronologyTable(Chronology chronology)
		{
			if (chronology == null)
			{
				throw new ArgumentNullException("chronology");
			}

			// The headline block comes first, followed by every row concatenated in chronology
			// order.
			return new LatexString
			{
				LatexText = RenderChronologyRowHeadlines(chronology.Columns.Select(x => x.Headline)).LatexText + Environment.NewLine +
					chronology.Rows.Aggregate(new StringBuilder(), (sb, row) => sb.Append(RenderChronologyRow(row).LatexText)).ToString()
			};
		}

		private LatexString RenderChronologyRowHeadlines(IEnumerable<string> headlines)
		{
			var latex = new LatexString();
			// Blank headlines and an empty column list both produce empty LaTeX, so no headline
			// block or rules appear.
			if (headlines.All(h => string.IsNullOrWhiteSpace(h)))
			{
				// No headlines, return empty LaTeX.
				return latex;
			}

			// The first pass writes each headline into columns 1 to n, with column 0 left empty.
			latex.LatexText += @"\switchcolumn[0]*" + Environment.NewLine + Environment.NewLine;
			int i = 0;
			foreach (string headline in headlines)
			{
				i++;
				var cell = new LatexChronologyColumnHeadlineRenderer(headline);
				latex.LatexText += @"\switchcolumn[" + i.ToString() + @"]" + Environment.NewLine +
					cell.RenderLaTeX().LatexText + Environment.NewLine;
			}
			latex.LatexText += @"\switchcolumn[0]*" + Environment.NewLine + Environment.NewLine;
			// The second pass aligns the columns again, then places a horizontal rule with 1ex
			// space above and below under each headline.
			i = 0;
			foreach (string headline in headlines)
			{
				i++;
				latex.LatexText += @"\switchcolumn[" + i.ToString() + @"]" + Environment.NewLine +
					@"\vspace{1ex}" + Environment.NewLine +
					@"\hrule" + Environment.NewLine +
					@"\vspace{1ex}" + Environment.NewLine;
			}

			return latex;
		}

		private LatexString RenderChronologyRow(ChronologyRow row)
		{
			if (row == null)
			{
				throw new ArgumentNullException("row");
			}
			
			// Return to the first column.
			var latex = new LatexString();
			// The starred switch to column 0 begins each row on a common line across all columns.
			latex.LatexText += @"\switchcolumn[0]*" + Environment.NewLine;
			// Render period cell.
			latex.LatexText += RenderPeriodCell(row.Period).LatexText + Environment.NewLine;
			int i = 0;
			foreach (ChronologyCell cell in row.Cells)
			{
				i++;
				// Switch to appropriate column before rendering the cell.
				latex.LatexText += @"\switchcolumn[" + i.ToString() + @"]" + Environment.NewLine;
				latex.LatexText += RenderEventCell(cell).LatexText;
			}

			return latex;
		}

		private LatexString RenderPeriodCell(VagueLocalJulianSecondInterval period)
		{
			var latex = new LatexString();
			latex.SetLatexTextFromString(dateTimeFormatter.PeriodStr(period));
			// The period is wrapped inline without newlines. An unsupported standard language
			// throws here, because this call has no catch.
			latex = EncloseWithLanguageMarkup(latex, dateTimeFormatter.StandardLanguage, false);
			return latex;
		}

		private LatexString RenderEventCell(ChronologyCell cell)
		{
			if (cell == null)
			{
				throw new ArgumentNullException("cell");
			}

			var latex = new LatexString();
			foreach (EventData evt in cell.Events.Select(x => x.Data))
			{
				var cellLatex = new LatexString();

				// Event label.
				string evtLabelLatex = new LatexEventLabelRenderer(evt.EventLabel).RenderLaTeX().LatexText;
				if (evtLabelLatex != "")
				{
					// The two newlines end the paragraph, so label, description and note are set
					// as separate paragraphs.
					cellLatex.LatexText += evtLabelLatex + Environment.NewLine + Environment.NewLine;
				}

				// Event description.
				if (cell.IncludeDescription)
				{
					string evtDescriptionLatex = new LatexEventDescriptionRenderer(evt.Description).RenderLaTeX().LatexText;
					if (evtDescriptionLatex != "")
					{
						cellLatex.LatexText += evtDescriptionLatex + Environment.NewLine + Environment.NewLine;
					}
				}

				// Event note.
				if (cell.IncludeNote)
				{
					string evtNoteLatex = GetEventNoteLatex(evt);
					if (evtNoteLatex != "")
					{
						// A note is set off by a full-width rule and set in footnote size with
						// normal line spacing. The settings sit inside braces so they stay within
						// the note.
						cellLatex.LatexText += @"\rule{\columnwidth}{0.4pt}" + Environment.NewLine +
							@"{\renewcommand{\baselinestretch}{1.0}\footnotesize" + Environment.NewLine +
							evtNoteLatex + Environment.NewLine +
							Environment.NewLine +
							"}" + Environment.NewLine;
					}
				}

				// If the event language has no babel name, NotSupportedException is caught and the
				// cell is kept without language markup.
				try
				{
					cellLatex = EncloseWithLanguageMarkup(cellLatex, evt.Language, true);
				}
				catch (NotSupportedException)
				{
					// Language not supported.
					// cellLatex unchanged.
				}

				latex.LatexText += cellLatex.LatexText + Environment.NewLine;
			}
			return latex;
		}

		/// <summary>
		/// Wraps content in an otherlanguage environment named by LanguageToBabel. Newlines inside
		/// the environment are added only when separateByNewline is true.
		/// </summary>
		private LatexString EncloseWithLanguageMarkup(LatexString s, Language language, bool separateByNewline)
		{
			if (s == null)
			{
				throw new ArgumentNullException("s");
			}
			var latex = new LatexString();
			string babelLanguage = LanguageToBabel(language);
			latex.LatexText += "\\begin{otherlanguage}{" + babelLanguage + "}";
			if (separateByNewline)
			{
				latex.LatexText += Environment.NewLine;
			}
			latex.LatexText += s.LatexText;
			if (separateByNewline)
			{
				latex.LatexText += Environment.NewLine;
			}
			latex.LatexText += "\\end{otherlanguage}";
			return latex;
		}

		private string GetEventNoteLatex(EventData evt)
		{
			if (evt == null)
			{
				throw new ArgumentNullException("evt");
			}

			string note = evt.Note;
			// A note that is empty or only whitespace is skipped, so no rule is drawn for it.
			if (note.Trim() == String.Empty)
			{
				return String.Empty;
			}

			return new LatexEventNoteRenderer(note).RenderLaTeX().LatexText;
		}

		/// <summary>
		/// Returns empty LaTeX unless InsertGeneratedWithSoltenia is set.
		/// </summary>
		private LatexString RenderGeneratedWithSoltenia()
		{
			var latex = new LatexString();
			// When the flag is off, an empty LatexString is returned and the placeholder is
			// removed.
			if (InsertGeneratedWithSoltenia)
			{
				latex.LatexText =
					@"\vskip 1ex" + Environment.NewLine +
					@"\hrule" + Environment.NewLine +
					@"\vskip 1ex" + Environment.NewLine +
					"Generated with Soltenia, the historical timeline software." + Environment.NewLine +
					@"\newline" + Environment.NewLine +
					@"For more information visit: \href{http://www.soltenia.example}{www.soltenia.example}";
			}
			return latex;
		}
	}
}
