/*
 * Optional pixel limits for the HTML date column; null drops that CSS property.
 */
namespace SellaTo.Output.Html
{
	public sealed class HtmlRendererOptions
	{
        public int? DateColumnMinWidthPx = 150;

        public int? DateColumnMaxWidthPx = 150;
    }
}
