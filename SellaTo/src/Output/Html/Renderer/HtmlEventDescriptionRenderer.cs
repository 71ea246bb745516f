namespace SellaTo.Output.Html.Renderer
{
	/// <summary>
	/// Renders the HTML of an event description.
	/// </summary>
	public class HtmlEventDescriptionRenderer : HtmlRenderer
	{
		public HtmlEventDescriptionRenderer(string description)
		{
			Description = description;
		}

		public string Description
		{
			get;
			private set;
		}

		/// <summary>
		/// The description is escaped, and a null description throws.
		/// </summary>
		public override string RenderHtml()
		{
			return "<p>" + HtmlSpecialCharactersEscape(Description) + "</p>";
		}
	}
}
