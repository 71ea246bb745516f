using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SellaTo.Utils;
using SellaTo.Utils.Formatters;

namespace SellaTo.Output.Pdf {
  /// <summary>
  /// Defines a model holding data about the content which is addressed
  /// to be rendered as a Pdf.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1001")]
  public class PdfOutputModel {
    private readonly List<EventPublicationCollection> columns = new List<EventPublicationCollection>();

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="title">A string indicating the title of the Pdf output.</param>
    /// <param name="kbFilename">A string indicating the full path + filename of the Soltenia knowledge base from which the pdf
    /// was generated..</param>
    /// <param name="dateTimeFormatter">An instance of <see cref="DateTimeFormatter"/> from which to retrieve standard formats for
    /// displaying <see cref="DateTime"/> objects.</param>
    /// <param name="options">An instance of <see cref="PdfRendererOptions"/> containing rendering properties for this <see cref="PdfOutputModel"/>.</param>
    /// <param name="insertGeneratedWithSoltenia">True to insert footer indicating that this pdf was generated with Soltenia; false otherwise.</param>
    /// <exception cref="ArgumentNullException"> <paramref name="dateTimeFormatter"/> is null.
    /// -or- <paramref name="kbFilename"/> is null.
    /// -or- <paramref name="options"/> is null.</exception>
    public PdfOutputModel(string title, string kbFilename, DateTimeFormatter dateTimeFormatter, PdfRendererOptions options, bool insertGeneratedWithSoltenia) {
      // Both null and empty are refused here, and both raise ArgumentNullException.
      if (string.IsNullOrEmpty(kbFilename))
        throw new ArgumentNullException("kbFilename");

      if (dateTimeFormatter == null)
        throw new ArgumentNullException("dateTimeFormatter");

      if (options == null)
        throw new ArgumentNullException("options");

      // Title may be null; it is not checked.
      Title = title;
      KbFilename = kbFilename;
      DateTimeFormatter = dateTimeFormatter;
      Options = options;
    	InsertGeneratedWithSoltenia = insertGeneratedWithSoltenia;
    }

    /// <summary>
    /// Gets a string indicating the title of the Pdf output.
    /// </summary>
    public string Title { get; private set; }

    /// <summary>
    /// Gets a string indicating the full path + filename of the Soltenia knowledge base from which the pdf
    /// was generated.
    /// </summary>
    public string KbFilename { get; private set; }

    /// <summary>
    /// Adds an instance of <see cref="EventPublicationCollection"/> which represents
    /// a column in the <see cref="Chronology"/> of events.
    /// </summary>
    public void AddColumn(EventPublicationCollection publicationCollection) {
      // Null columns are refused so renderers can walk Columns without null checks.
      if (publicationCollection == null)
        throw new ArgumentNullException("publicationCollection");
      // Columns keep the order in which they were added.
      columns.Add(publicationCollection);
    }

    /// <summary>
    /// Gets an enumeration of all the <see cref="EventPublicationCollection"/> comprising
    /// this <see cref="PdfOutputModel"/>.
    /// </summary>
    public IEnumerable<EventPublicationCollection> Columns {
      get { return columns; }
    }

    /// <summary>
    /// Gets an instance of <see cref="DateTimeFormatter"/> from which to retrieve standard formats for
    /// displaying <see cref="DateTime"/> objects.
    /// </summary>
    public DateTimeFormatter DateTimeFormatter { get; private set; }

    /// <summary>
    /// Gets a instance of <see cref="PdfRendererOptions"/> containing rendering properties for this <see cref="PdfOutputModel"/>.
    /// </summary>
    public PdfRendererOptions Options { get; private set; }

		/// <summary>
		/// Gets a value indicating whether to insert the footer indicating that this pdf was generated with Soltenia.
		/// </summary>
  	public bool InsertGeneratedWithSoltenia { get; private set; }
  }

  /// <summary>
  /// Event raised by <see cref="IPdfOutputModelBuilder"/> during the construction of
  /// pdf output models.
  /// </summary>
  public class PdfOutputModelEventArgs : EventArgs {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="pdfOutputModel">The <see cref="PdfOutputModel"/> instance summarizing the content to print.</param>
    /// <exception cref="ArgumentNullException">pdfOutputModel is null.</exception>
    public PdfOutputModelEventArgs(PdfOutputModel pdfOutputModel) {
      // Handlers can rely on PdfOutputModel never being null.
      if (pdfOutputModel == null)
        throw new ArgumentNullException("pdfOutputModel");

      PdfOutputModel = pdfOutputModel;
    }

    /// <summary>
    /// Gets the <see cref="PdfOutputModel"/> instance summarizing the content to print.
    /// </summary>
    public PdfOutputModel PdfOutputModel { get; private set; }
  }

  /// <summary>
  /// Encapsulates rendering properties of pdf output.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1501")]
  public sealed class PdfRendererOptions {
    /// <summary>
    /// Starts at 10, one of the three sizes the StandardFontSize setter allows.
    /// </summary>
    private int standardFontSize = 10;
    /// <summary>
    /// These are public fields and are not checked; StandardPageSize starts as its default value.
    /// </summary>
    public PageSize StandardPageSize;
    public decimal MarginLeft = 25M;
    public decimal MarginRight = 25M;
    public decimal MarginTop = 25M;
    public decimal MarginBottom = 25M;

    public decimal ColumnSeparatorWidth = 3M;
    /// <summary>
    /// Rule width starts at zero while the separator itself is 3 wide.
    /// </summary>
    public decimal ColumnSeparatorRuleWidth;

    /// <summary>
    /// Gets or sets the standard size of the font used on a <see cref="PdfOutputModel"/> instance.
    /// </summary>
    /// <value>Valid values are 10, 11 and 12.</value>
    /// <exception cref="ArgumentOutOfRangeException">Value is not 10, 11 nor 12.</exception>
    public int StandardFontSize {
      get { return standardFontSize; }
      set {
        // Only 10, 11 and 12 are accepted; anything else throws and the old size stays in place.
        if (value != 10 && value != 11 && value != 12)
          throw new ArgumentOutOfRangeException(string.Format("{0} is an invalid value for StandardFontSize. Valid values are 10, 11 and 12.", value));

        standardFontSize = value;
      }
    }
  }
}
