/*
 * Converts an event description into LaTeX through SetLatexTextFromString, adding no markup of its
 * own.
 */
using SellaTo.Utils;

namespace SellaTo.Output.Pdf.LatexRenderer
{
	public class LatexEventDescriptionRenderer : LatexRenderer
	{
		public LatexEventDescriptionRenderer(string description)
		{
			Description = description;
		}

		public string Description { get; private set; }

		public override LatexString RenderLaTeX()
		{
			var latex = new LatexString();
			latex.SetLatexTextFromString(Description);
			return latex;
		}
	}
}
