/*
 * Base for the LaTeX renderers, plus the mapping from Language to babel names. Only German and
 * English have names; any other language throws NotSupportedException, naming its IETF tag.
 * DefaultBabelLanguage returns "english".
 */
using SellaTo.Utils;
using System;

namespace SellaTo.Output.Pdf.LatexRenderer
{
	public abstract class LatexRenderer
    {
        #region Constructor

		public LatexRenderer()
        {
        }

        #endregion

        /// <summary>
        /// Renders LaTeX.
        /// </summary>
        /// <returns>LaTeX string.</returns>
        public abstract LatexString RenderLaTeX();

		public static string LanguageToBabel(Language language)
		{
			if (language == Language.German)
			{
				return "german";
			}
			else if (language == Language.English)
			{
				return "english";
			}
			throw new NotSupportedException(String.Format("Language token '{0}' not supported.", language.IetfLanguageTag));
		}

		/// <summary>
		/// The default babel LaTeX language.
		/// </summary>
		public static string DefaultBabelLanguage
		{
			get
			{
				return "english";
			}
		}
	}
}
