/*
 * Holds the inputs for one HTML export: title, file name, date formatter, rendering options, the
 * footer flag, and the columns in the order they were added. HtmlMainRenderer reads it to build
 * and render the chronology.
 */
using SellaTo.Utils.Formatters;
using System;
using System.Collections.Generic;

namespace SellaTo.Output.Html
{
	public class HtmlOutputModel
	{
		public HtmlOutputModel(string title, string kbFilename, DateTimeFormatter dateTimeFormatter,
			HtmlRendererOptions options, bool insertGeneratedWithSoltenia)
		{
			// An empty file name is rejected as well as a null one.
			if (String.IsNullOrEmpty(kbFilename))
			{
				throw new ArgumentNullException("kbFilename");
			}
			if (dateTimeFormatter == null)
			{
				throw new ArgumentNullException("dateTimeFormatter");
			}
			if (options == null)
			{
				throw new ArgumentNullException("options");
			}
			this.Title = title;
			this.KbFilename = kbFilename;
			this.DateTimeFormatter = dateTimeFormatter;
			this.Options = options;
			this.InsertGeneratedWithSoltenia = insertGeneratedWithSoltenia;
		}

		public string Title { get; }

		public string KbFilename { get; }

		/// <summary>
		/// Column order here is the left-to-right order of the rendered table. Columns returns this
		/// list itself, typed as IEnumerable.
		/// </summary>
		private readonly List<EventPublicationCollection> columns = new List<EventPublicationCollection>();
		public void AddColumn(EventPublicationCollection publicationCollection)
		{
			if (publicationCollection == null)
			{
				throw new ArgumentNullException("publicationCollection");
			}
			columns.Add(publicationCollection);
		}

		public IEnumerable<EventPublicationCollection> Columns
		{
			get
			{
				return columns;
			}
		}

		public DateTimeFormatter DateTimeFormatter { get; }

		public HtmlRendererOptions Options { get; }

		public bool InsertGeneratedWithSoltenia { get; }
	}
}
