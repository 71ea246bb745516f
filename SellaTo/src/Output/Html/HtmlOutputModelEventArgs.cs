using System;

namespace SellaTo.Output.Html
{
	/// <summary>
	/// Custom event arguments with HTML output model.
	/// </summary>
	public class HtmlOutputModelEventArgs : EventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="htmlOutputModel">HTML output model.</param>
		public HtmlOutputModelEventArgs(HtmlOutputModel htmlOutputModel)
		{
			// Rejects null, so handlers can always use HtmlOutputModel.
			if (htmlOutputModel == null)
			{
				throw new ArgumentNullException("htmlOutputModel");
			}
			this.HtmlOutputModel = htmlOutputModel;
		}

		/// <summary>
		/// HTML output model.
		/// </summary>
		public HtmlOutputModel HtmlOutputModel { get; private set; }
	}
}
