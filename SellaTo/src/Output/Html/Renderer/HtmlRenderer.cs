/*
 * Base for the HTML renderers; the shared escape encodes text, so "<b>" becomes "&lt;b&gt;".
 */
using System;

namespace SellaTo.Output.Html.Renderer
{
	public abstract class HtmlRenderer
    {
        public abstract string RenderHtml();

		protected string HtmlSpecialCharactersEscape(string s)
		{
			if (s == null)
			{
				throw new ArgumentNullException("s");
			}
			return System.Net.WebUtility.HtmlEncode(s);
		}
	}
}
