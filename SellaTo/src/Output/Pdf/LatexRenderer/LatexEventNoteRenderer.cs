/*
 * Converts an event note into LaTeX through SetLatexTextFromString; the caller adds the rule and
 * small type.
 */
using SellaTo.Utils;

namespace SellaTo.Output.Pdf.LatexRenderer
{
	public class LatexEventNoteRenderer : LatexRenderer
	{
		public LatexEventNoteRenderer(string note)
		{
			Note = note;
		}

		public string Note { get; private set; }

		public override LatexString RenderLaTeX()
		{
			var latex = new LatexString();
			latex.SetLatexTextFromString(Note);
			return latex;
		}
	}
}
