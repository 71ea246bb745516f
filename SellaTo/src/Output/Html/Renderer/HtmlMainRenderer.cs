/*
 * Turns an HtmlOutputModel into a full HTML page. It builds a Chronology from the model's columns
 * using the standard partition, then configures an HtmlChronologyRenderer with the model's date
 * formatter, width options and footer flag. The result is placed into HtmlTemplates.Main. Progress
 * from the inner renderer is passed on through this class's own Progress event.
 */
using System;
using System.Linq;

namespace SellaTo.Output.Html.Renderer
{
	public class HtmlMainRenderer : HtmlRenderer
	{
		private readonly HtmlOutputModel htmlOutputModel;

		public HtmlMainRenderer(HtmlOutputModel htmlOutputModel)
		{
			if (htmlOutputModel == null)
			{
				throw new ArgumentNullException("htmlOutputModel");
			}
			this.htmlOutputModel = htmlOutputModel;
		}

		public override string RenderHtml()
		{
			// At least one column is required, so a model with no columns throws instead of
			// producing an empty page.
			if (!htmlOutputModel.Columns.Any())
			{
				// Currently not supported.
				throw new NotSupportedException("HTML output requires a chronology outline with at least one column.");
			}

			// Create chronology out of the columns
			var chronology = new Chronology(new StandardChronologyPartition(), htmlOutputModel.Title,
				htmlOutputModel.Columns.ToArray());

			var chronologyRenderer = new HtmlChronologyRenderer(chronology, htmlOutputModel.DateTimeFormatter,
                htmlOutputModel.Options.DateColumnMinWidthPx, htmlOutputModel.Options.DateColumnMaxWidthPx);
            chronologyRenderer.InsertGeneratedWithSoltenia = htmlOutputModel.InsertGeneratedWithSoltenia;
			// The handler is attached before RenderHtml so that every per-row report reaches this
			// renderer's listeners.
			chronologyRenderer.Progress += htmlChronologyRenderer_Progress;

			return HtmlTemplates.Main.Replace("^chronology^", chronologyRenderer.RenderHtml());
		}

		private void htmlChronologyRenderer_Progress(object sender, HtmlRendererProgressEventArgs e)
		{
			OnProgress(e.PercentProgress);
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
	}
}
