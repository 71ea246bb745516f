namespace SellaTo.Settings
{

    /// <summary>
    /// Diese Klasse ist seit 16.11.2016 nicht mehr mutable, jede Änderung der Einstellungen muss durch einen neuen Eintrag in der Datenbank getätigt werden.
    /// </summary>
    public sealed class ToolsConfigs
    {

        public ToolsConfigs(
            string htmlEditorPath,
            string lualatexPath)
        {
            // Surrounding whitespace and quotes are removed, so "  \"C:\\x.exe\" " becomes
            // C:\x.exe. A null argument throws here.
            HtmlEditorPath = htmlEditorPath.Trim().Trim('\"');
            LualatexPath = lualatexPath.Trim().Trim('\"');
        }


        public static ToolsConfigs Default = new ToolsConfigs(string.Empty, string.Empty);

        public string HtmlEditorPath { get; }

        public string LualatexPath { get; }
    }
}
