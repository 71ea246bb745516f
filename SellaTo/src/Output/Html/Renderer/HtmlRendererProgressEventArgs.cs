using System;

namespace SellaTo.Output.Html.Renderer
{
	/// <summary>
	/// Progress event arguments for HTML renderer.
	/// </summary>
	public class HtmlRendererProgressEventArgs : EventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="percentProgress">Progress percentage 0-100.</param>
		public HtmlRendererProgressEventArgs(int percentProgress)
		{
			// The value is not checked; the chronology renderer only sends values from 0 to 100.
			PercentProgress = percentProgress;
		}

		/// <summary>
		/// Progress percentage 0-100.
		/// </summary>
		public int PercentProgress { get; private set; }
	}
}
