/*
 * Renders a chronology as an HTML fragment built from HtmlTemplates.Chronology. RenderHtml fills
 * three placeholders: the escaped headline, a table, and an optional footer. The table has an
 * optional headline row, then one row per chronology row. Each row starts with a formatted period
 * cell, followed by one cell per column holding that column's events. Progress is raised once per
 * rendered row, and HtmlMainRenderer forwards it to its own listeners.
 */
using SellaTo.Info.Compositions;
using SellaTo.Info.Data;
using SellaTo.Utils;
using SellaTo.Utils.Formatters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SellaTo.Output.Html.Renderer
{
	public class HtmlChronologyRenderer : HtmlRenderer
	{
        #region Constructor and properties

        public HtmlChronologyRenderer(Chronology chronology, DateTimeFormatter dateTimeFormatter,
            int? dateColumnMinWidthPx, int? dateColumnMaxWidthPx)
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
            this.dateColumnMinWidthPx = dateColumnMinWidthPx;
            this.dateColumnMaxWidthPx = dateColumnMaxWidthPx;
        }

		private readonly Chronology chronology;
        private readonly DateTimeFormatter dateTimeFormatter;
        private readonly int? dateColumnMinWidthPx;
        private readonly int? dateColumnMaxWidthPx;

        public bool InsertGeneratedWithSoltenia { get; set; }

        #endregion

        public override string RenderHtml()
        {
			// The template placeholders are replaced in sequence, so each Replace works on the
			// result of the previous one.
			string html = HtmlTemplates.Chronology;
			var publicationTitleRenderer = new HtmlPublicationTitleRenderer(chronology.Headline);
			return html
				.Replace("^publication_title^", publicationTitleRenderer.RenderHtml())
				.Replace("^event_table^", RenderChronologyTable())
				.Replace("^generatedWithSoltenia^", RenderGeneratedWithSoltenia());
        }

		public event EventHandler<HtmlRendererProgressEventArgs> Progress;

		/// <summary>
		/// Handles Progress event.
		/// </summary>
		/// <param name="percentProgress">Progress percentage 0-100.</param>
		protected void OnProgress(int percentProgress)
		{
			Progress?.Invoke(this, new HtmlRendererProgressEventArgs(percentProgress));
		}

		private string RenderChronologyTable()
		{
			// The row count is taken up front so each progress report is a share of the total.
			int totalRows = chronology.Rows.Count();
			int rowIndex = 0;
			var sb = new StringBuilder();
			sb.Append("<table>\n");
			sb.Append(RenderChronologyRowHeadlines(chronology.Columns.Select(x => x.Headline)));
			foreach (ChronologyRow row in chronology.Rows)
			{
				sb.Append(RenderChronologyRow(row));
				// Integer percentage reported after each row. For example, 3 rows give 33, 66 and
				// 100. With no rows the loop never runs, so there is no division by zero.
				OnProgress(100 * (rowIndex + 1) / totalRows);
				rowIndex++;
			}
			sb.Append("</table>\n");
			return sb.ToString();
		}

		private string RenderChronologyRowHeadlines(IEnumerable<string> headlines)
		{
			// All returns true on an empty sequence, so zero columns also yields no headline row.
			if (headlines.All(h => string.IsNullOrWhiteSpace(h)))
			{
				// There are no headlines
				return string.Empty;
			}

			string html = "<tr>";
			// The empty corner cell sits above the period column and uses the same width style as
			// the period cells, which keeps the column width consistent.
			html += "<th" + RenderPeriodCellStyle() + "></th>";
			foreach (string headline in headlines)
			{
				html += "<th>" + HtmlSpecialCharactersEscape(headline) + "</th>";
			}
			html += "</tr>\n";
			return html;
		}

		private string RenderChronologyRow(ChronologyRow row)
		{
			if (row == null)
			{
				throw new ArgumentNullException("row");
			}
			string html = "<tr>";
            // The first cell of each row is the period, formatted by the shared DateTimeFormatter.
            html += "<td" + RenderPeriodCellStyle() + ">" + RenderPeriodCell(row.Period) + "</td>";
            foreach (ChronologyCell cell in row.Cells)
			{
				html += "<td>" + RenderEventCell(cell) + "</td>";
			}
			html += "</tr>\n";
			return html;
		}

        /// <summary>
        /// Builds the style attribute from whichever width limits are set. With the defaults (150
        /// and 150) it returns " style='min-width:150px; max-width:150px;'". With neither set it
        /// returns an empty string, so no attribute is written.
        /// </summary>
        private string RenderPeriodCellStyle()
        {
            if (!dateColumnMinWidthPx.HasValue && !dateColumnMaxWidthPx.HasValue)
            {
                return string.Empty;
            }
            else if (dateColumnMinWidthPx.HasValue && dateColumnMaxWidthPx.HasValue)
            {
                return string.Format(" style='min-width:{0}px; max-width:{1}px;'", dateColumnMinWidthPx, dateColumnMaxWidthPx);
            }
            else if (dateColumnMinWidthPx.HasValue)
            {
                return string.Format(" style='min-width:{0}px;'", dateColumnMinWidthPx);
            }
            else if (dateColumnMaxWidthPx.HasValue)
            {
                return string.Format(" style='max-width:{0}px;'", dateColumnMaxWidthPx);
            }
            else
            {
                throw new NotImplementedException("Combination of min-width and max-width CSS attributes for date column not implemented.");
            }
        }

        private string RenderPeriodCell(VagueLocalJulianSecondInterval period)
        {
            return "<p>" + dateTimeFormatter.PeriodStr(period) + "</p>";
        }

        private string RenderEventCell(ChronologyCell cell)
		{
			if (cell == null)
			{
				throw new ArgumentNullException("cell");
			}

			string html = "";
			// Each event adds its label, then its description and note only when the column asks
			// for them. A null label, description or note throws from the escaping helper.
			foreach (EventData evt in cell.Events.Select(x => x.Data))
			{
				string htmlCell = "";

				// Event label.
				string evtLabelHtml = new HtmlEventLabelRenderer(evt.EventLabel).RenderHtml();
				if (evtLabelHtml != "")
				{
					htmlCell += evtLabelHtml;
				}

				// Event description.
				if (cell.IncludeDescription)
				{
					string evtDescriptionHtml = new HtmlEventDescriptionRenderer(evt.Description).RenderHtml();
					if (evtDescriptionHtml != "")
					{
						htmlCell += evtDescriptionHtml;
					}
				}

				// Event note.
				if (cell.IncludeNote)
				{
					string evtNoteHtml = new HtmlEventNoteRenderer(evt.Note).RenderHtml();
					if (evtNoteHtml != "")
					{
						htmlCell += evtNoteHtml;
					}
				}

				html += htmlCell;
			}

			return html;
		}

		/// <summary>
		/// The footer appears only when the flag is set; otherwise the placeholder is replaced with
		/// an empty string.
		/// </summary>
		private string RenderGeneratedWithSoltenia()
		{
			if (!this.InsertGeneratedWithSoltenia)
            {
				return string.Empty;
            }
			return @"<p>Generated with Soltenia, the historical timeline software." +
				"<br/>For more information visit: <a href=\"http://www.soltenia.example\" target=\"_blank\">www.soltenia.example</a></p>";
		}
	}
}
