using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using SellaTo.Utils;

namespace SellaTo.Output.Pdf.LatexRenderer {
  /// <summary>
  /// Renderers captions for a chronology.
  /// </summary>
  public class LatexChronologyColumnHeadlineRenderer : LatexRenderer {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="headline">The string to render.</param>
    public LatexChronologyColumnHeadlineRenderer(string headline) {
      Headline = headline;
    }

    #region Implementation of PdfRenderer

    /// <summary>
    /// Renders to LaTeX a string which should be used as a caption when using a chronology.
    /// </summary>
    /// <returns>A LaTeX string.</returns>
    public override LatexString RenderLaTeX() {
      var retval = new LatexString();
      retval.SetLatexTextFromString(Headline);
      return retval;
    }

    #endregion

    /// <summary>
    /// Gets the string to render.
    /// </summary>
    public string Headline { get; private set; }
  }

  /// <summary>
  /// Renders a LaTeX \usepackage command suitable for enabling
  /// a collection of languages through the Babel package.
  /// </summary>
  public class LatexBabelLanguageRenderer : LatexRenderer {
    private readonly Language periodLanguage;
    private readonly IEnumerable<Language> eventLanguages;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="periodLanguage">A <see cref="Language"/> object indicating the language to use to render
    /// textual descriptions of date times.</param>
    /// <param name="eventLanguages">An enumeration of <see cref="Language"/> objects indicating the languages
    /// that come with events to query.</param>
    /// <exception cref="ArgumentNullException">
    /// Parameter <paramref name="eventLanguages"/> is null.
    /// </exception>
    public LatexBabelLanguageRenderer(Language periodLanguage, IEnumerable<Language> eventLanguages) {
      // periodLanguage is not checked, but every language is grouped by its IETF tag, so a null
      // periodLanguage fails at render time.
      if (eventLanguages == null)
        throw new ArgumentNullException("eventLanguages");
      this.periodLanguage = periodLanguage;
      this.eventLanguages = eventLanguages;
    }

    private IEnumerable<Language> AllLanguages {
      // The period language goes last.
      get { return eventLanguages.Concat(new[] {periodLanguage}); }
    }

    private IEnumerable<Language> DistinctLanguages {
      // Unique by IETF tag, each at its last place, so the period language stays last and babel
      // takes it as the main language.
      get { return (AllLanguages.Reverse().GroupBy(lang => lang.IetfLanguageTag).Select(grp => grp.First()).Reverse()); }
    }

    #region LatexRenderer Members

    /// <summary>
    /// Renders a LaTeX \usepackage command capable of setting some languages through the Babel package.
    /// </summary>
    /// <returns>A LaTeX string.</returns>
    [SuppressMessage("Gendarme.Rules.Design", "AvoidSwitchStatementsRule")]
    public override LatexString RenderLaTeX() {
      string babelLanguage = "";
      string separator = "";
      // Languages with no Babel name throw NotSupportedException and are skipped; the separator
      // only changes after a part is added, so no leading or doubled comma appears. Example:
      // English, French and an unsupported language give two names joined by one comma.
      foreach (Language language in DistinctLanguages) {
        try {
          string part = LanguageToBabel(language);
          babelLanguage += separator;
          babelLanguage += part;
          separator = ",";
        }
        catch (NotSupportedException) {
        }
      }

      // If no language could be mapped, the default Babel language is used so the output is never
      // empty.
      if (babelLanguage == "")
        babelLanguage = DefaultBabelLanguage;

      return new LatexString {LatexText = babelLanguage};
    }

    #endregion
  }
}
