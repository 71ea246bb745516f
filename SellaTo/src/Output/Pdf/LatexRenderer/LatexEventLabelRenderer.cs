/*
 * Converts an event label into LaTeX through SetLatexTextFromString; the caller adds paragraph
 * breaks after it.
 */
using SellaTo.Utils;

namespace SellaTo.Output.Pdf.LatexRenderer
{
	public class LatexEventLabelRenderer : LatexRenderer
	{
		public LatexEventLabelRenderer(string label)
		{
			Label = label;
		}

		public string Label { get; private set; }

		public override LatexString RenderLaTeX()
		{
			var latex = new LatexString();
			latex.SetLatexTextFromString(Label);
			return latex;
		}
	}
}
