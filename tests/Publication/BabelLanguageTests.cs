using SellaTo.Output.Pdf.LatexRenderer;
using SellaTo.Utils;
using Xunit;

namespace Tests.Publication
{
    public class BabelLanguageTests
    {
        /// <summary>
        /// Babel takes the last language named as the document's main language: that of the dates,
        /// also when an event shares it.
        /// </summary>
        [Fact]
        public void ThePeriodLanguageIsNamedLast()
        {
            var renderer = new LatexBabelLanguageRenderer(Language.English, new[] { Language.English, Language.German });
            Assert.Equal("german,english", renderer.RenderLaTeX().LatexText);
        }
    }
}
