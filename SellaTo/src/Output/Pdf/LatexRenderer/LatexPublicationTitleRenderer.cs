/*
 * Converts the publication title into LaTeX through SetLatexTextFromString, with no extra
 * formatting.
 */
using SellaTo.Utils;

namespace SellaTo.Output.Pdf.LatexRenderer
{
	public class LatexPublicationTitleRenderer : LatexRenderer
	{
		private readonly string title;

		public LatexPublicationTitleRenderer(string title)
		{
			this.title = title;
		}

		public override LatexString RenderLaTeX()
		{
			var latex = new LatexString();
			latex.SetLatexTextFromString(title);
			return latex;
		}
	}
}
