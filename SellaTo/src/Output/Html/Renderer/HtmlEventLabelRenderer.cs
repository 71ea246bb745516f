/*
 * Wraps an escaped event label in a paragraph; a null label throws ArgumentNullException.
 */
namespace SellaTo.Output.Html.Renderer
{
	public class HtmlEventLabelRenderer : HtmlRenderer
	{
		public HtmlEventLabelRenderer(string label)
		{
			Label = label;
		}

		public string Label
		{
			get;
			private set;
		}

		public override string RenderHtml()
		{
			return "<p>" + HtmlSpecialCharactersEscape(Label) + "</p>";
		}
	}
}
