using System.Text;

namespace SellaTo.Utils
{
    /// <summary>
    /// A piece of LaTeX source.
    /// </summary>
    public class LatexString
    {
        public string LatexText { get; set; } = "";

        /// <summary>
        /// Sets the text to the given plain text with the characters that LaTeX reserves escaped;
        /// a blank line stays a paragraph break.
        /// </summary>
        public void SetLatexTextFromString(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in (text ?? "").Replace("\r\n", "\n"))
            {
                switch (c)
                {
                    case '\\': sb.Append(@"\textbackslash{}"); break;
                    case '{': sb.Append(@"\{"); break;
                    case '}': sb.Append(@"\}"); break;
                    case '$': sb.Append(@"\$"); break;
                    case '&': sb.Append(@"\&"); break;
                    case '#': sb.Append(@"\#"); break;
                    case '%': sb.Append(@"\%"); break;
                    case '_': sb.Append(@"\_"); break;
                    case '^': sb.Append(@"\textasciicircum{}"); break;
                    case '~': sb.Append(@"\textasciitilde{}"); break;
                    default: sb.Append(c); break;
                }
            }
            LatexText = sb.ToString();
        }

        public override string ToString()
        {
            return LatexText;
        }
    }
}
