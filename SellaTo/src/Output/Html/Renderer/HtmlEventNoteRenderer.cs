namespace SellaTo.Output.Html.Renderer
{
	/// <summary>
	/// Renders the HTML of an event note.
	/// </summary>
	public class HtmlEventNoteRenderer : HtmlRenderer
	{
		public HtmlEventNoteRenderer(string note)
		{
			Note = note;
		}

		public string Note
		{
			get;
			private set;
		}

		/// <summary>
		/// The note is escaped into one paragraph. Unlike the LaTeX output, a blank note is not
		/// left out.
		/// </summary>
		public override string RenderHtml()
		{
			return "<p>" + HtmlSpecialCharactersEscape(Note) + "</p>";
		}
	}
}
