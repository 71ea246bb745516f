/*
 * Outputs the escaped title with no wrapping element; a null title throws.
 */
namespace SellaTo.Output.Html.Renderer
{
	public class HtmlPublicationTitleRenderer : HtmlRenderer
	{
		private readonly string title;

		public HtmlPublicationTitleRenderer(string title)
		{
			this.title = title;
		}

		public override string RenderHtml()
		{
			return HtmlSpecialCharactersEscape(title);
		}
	}
}
