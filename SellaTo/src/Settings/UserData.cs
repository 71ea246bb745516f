/*
 * Keeps the application's user settings in static properties and stores them under a subkey of
 * HKEY_CURRENT_USER that is specific to the product version. OpenSolteniaRegistryKey opens a fresh
 * key for each read or write. The first-run flag, renderer options, splitter distance, folders and
 * update address go to the registry directly on every get and set. The formatting, tool-path and
 * prompt settings are auto-properties that LoadSettings fills and SaveSettings writes back, and
 * ApplyDateTimeFormatSettings later copies them into a formatter, so LoadSettings has to run
 * first. Window layouts travel as MainFrmSettings and SettingsDlgSettings objects through their
 * own load and save pairs, and the static constructor prepares and empties a temp folder.
 */
using System;
using System.Windows.Forms;
using System.IO;
using SellaTo.Utils;
using SellaTo.Utils.Formatters;
using SellaTo.Utils.Formatters.Deu;
using SellaTo.Utils.Formatters.Deu.Calendar;
using SellaTo.Utils.Formatters.Eng;
using SellaTo.Utils.Formatters.Eng.Calendar.EraDesignators;
using SellaTo.Utils.Formatters.Eng.Time;
using SellaTo.UpdateNotification;
using SellaTo.Engine;
using Microsoft.Win32;
using SellaTo.Output.Html;
using SellaTo.Output.Pdf;

namespace SellaTo.Settings {	/// <summary>
	/// Centralized manager for all Soltenia user settings including those stored in the 
	/// registry. 
	/// </summary>
	/// <remarks>
	/// * Windows registry getters include the casting of returned values to expected types and use of 
	/// default values in cases where any catch-all exception is thrown.  This pattern is necessary as
	/// the expected values *may* not have set or may not exist in the user's registry.
	/// </remarks>
	public sealed class UserData
	{
		/// <summary>
		/// Registry path of the product key, relative to HKEY_CURRENT_USER. OpenSolteniaRegistryKey
		/// opens one subkey per product version beneath it. Being readonly, it can only be assigned
		/// in the static constructor.
		/// </summary>
		private static readonly string SOLTENIA_REGISTRY_SUBKEY;

		/// <summary>
		/// Per-executable scratch folder under the system temp path, always ending in a directory
		/// separator. Only the static constructor sets it, after it has created the folder and
		/// deleted the files it could.
		/// </summary>
		public static string TempPath
		{ get; private set; }

		/// <summary>
		/// Opens (or creates) the version-specific Soltenia subkey under the current user registry.
		/// </summary>
		/// <returns>A <see cref="RegistryKey"/> object.</returns>
		private static RegistryKey OpenSolteniaRegistryKey()
		{
			// Opens the parent key for writing. OpenSubKey returns null instead of throwing when
			// the key does not exist, and the next check handles that case.
			var solteniaKey = Registry.CurrentUser.OpenSubKey(SOLTENIA_REGISTRY_SUBKEY, writable: true);
			if (solteniaKey == null) {
				// CreateSubKey creates every missing key along the path and returns it open for
				// writing, so both branches leave a writable parent key.
				solteniaKey = Registry.CurrentUser.CreateSubKey(SOLTENIA_REGISTRY_SUBKEY);
			}
			// Declared outside the try so that the finally block only has to dispose the parent;
			// the child key is the return value and must stay open.
			RegistryKey versionKey = null;

			try {
				// Values live under a subkey named after SolteniaEngine.ProductVersion. Values
				// saved under another version's subkey are not read, so every reader falls back to
				// its default until this version has saved its own.
				versionKey = solteniaKey.OpenSubKey(SolteniaEngine.ProductVersion, writable: true);
				if (versionKey == null) {
					versionKey = solteniaKey.CreateSubKey(SolteniaEngine.ProductVersion);
				}

				// The caller owns the returned key and must dispose it; each caller in this class
				// does so with a using block.
				return versionKey;
			}
			finally {
				// Only the parent key is closed here; the returned child has its own handle and
				// stays usable after this dispose.
				solteniaKey?.Dispose();
			}
		}

		/// <summary>
		/// Runs once, before the first use of any static member, so TempPath is set and the folder
		/// already emptied by the time any caller reads it.
		/// </summary>
		static UserData()
		{
			// Set before the temp-folder work; OpenSolteniaRegistryKey reads it on every call.
			SOLTENIA_REGISTRY_SUBKEY = @"SOFTWARE\Soltenia\";

			// For example, an executable named Soltenia.exe gives "<system temp>\Soltenia\". The
			// trailing separator lets callers append a file name directly.
			TempPath = Path.GetTempPath() + Path.GetFileNameWithoutExtension(Application.ExecutablePath) + Path.DirectorySeparatorChar;
			// DirectoryInfo.Create does nothing when the folder already exists, so each start
			// reuses the same folder.
			var di = new DirectoryInfo(TempPath);
			di.Create();
			// GetFiles lists only the files directly inside the folder; subfolders and their
			// contents are left untouched.
			foreach (FileInfo fi in di.GetFiles())
			{
				// Each file is deleted on its own. A file that is in use, read-only or not
				// permitted raises one of the caught exceptions and is kept, and the loop goes on
				// with the rest. An exception escaping a static constructor would make every later
				// use of UserData fail with TypeInitializationException.
				try
				{
					fi.Delete();
				}
				catch (IOException) { }
				catch (System.Security.SecurityException) { }
				catch (UnauthorizedAccessException) { }
			}
		}

		/// <summary>
		/// Read from and written to the registry on every access; it is not cached and is not part
		/// of LoadSettings or SaveSettings.
		/// </summary>
		public static bool IsFirstRun
		{
			get
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					try {
						// A missing value yields the default true. The setter passes a bool, which
						// SetValue stores as the text "True" or "False", and Convert.ToBoolean
						// parses that text back. Text it cannot parse, such as "yes", throws and
						// is treated as a first run as well.
						return Convert.ToBoolean(solteniaProductKey.GetValue("IsFirstRun", true));
					}
					catch {
						return true;
					}
				}
			}
			set
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					// Written at once under the version subkey; no separate save call is needed.
					solteniaProductKey.SetValue("IsFirstRun", value);
				}
			}
		}


		/// <summary>
		/// Each get builds a new object from the registry. Changing properties on the returned
		/// object persists nothing until that object is assigned back through the setter.
		/// </summary>
		public static HtmlRendererOptions HtmlRendererOptions
        {
			get
            {
				var result = new HtmlRendererOptions();

				using (var solteniaProductKey = OpenSolteniaRegistryKey())
                {
					try
                    {
						// A missing value gives 150. The setter stores text, so a stored "180"
						// parses to 180, while the empty string the setter writes for null makes
						// Convert.ToInt32 throw a FormatException, which the catch turns into
						// null.
						result.DateColumnMinWidthPx = Convert.ToInt32(solteniaProductKey.GetValue("DateColumnMinWidthPx", 150));
					}
					catch
                    {
						// A value that is present but unreadable comes back as null rather than
						// 150, the same result as an empty string written by the setter.
						result.DateColumnMinWidthPx = null;
					}

					try
					{
						// Same path as the minimum width: a missing value gives 150, and empty or
						// unparsable text gives null.
						result.DateColumnMaxWidthPx = Convert.ToInt32(solteniaProductKey.GetValue("DateColumnMaxWidthPx", 150));
					}
					catch
					{
						result.DateColumnMaxWidthPx = null;
					}
				}
				
				return result;
			}
			set
            {
				// A null object is rejected before the key is opened, so nothing is written.
				if (value == null)
					throw new ArgumentNullException(nameof(HtmlRendererOptions));

				using (var solteniaProductKey = OpenSolteniaRegistryKey())
				{
					// A null width is written as an empty string and a number as its text; the
					// getter maps these back to null and to the number.
					solteniaProductKey.SetValue("DateColumnMinWidthPx", (value.DateColumnMinWidthPx is null) ? string.Empty : value.DateColumnMinWidthPx.ToString());
					solteniaProductKey.SetValue("DateColumnMaxWidthPx", (value.DateColumnMaxWidthPx is null) ? string.Empty : value.DateColumnMaxWidthPx.ToString());
				}
			}
        }

		/// <summary>
		/// Like HtmlRendererOptions, each get builds a new object from eight separate values. Each
		/// value has its own fallback, so one bad value does not reset the others.
		/// </summary>
		public static PdfRendererOptions PdfRendererOptions
        {
			get
            {
				var result = new PdfRendererOptions();

				using (var solteniaProductKey = OpenSolteniaRegistryKey())
                {
					try
                    {
						// The setter writes the page size as an int, which the registry keeps as a
						// DWORD and GetValue returns as a boxed int that the cast unboxes. A value
						// stored in another form, such as text, makes the cast throw and gives
						// a4paper. A missing value gives the PageSize with value 0.
						result.StandardPageSize = (PageSize)solteniaProductKey.GetValue("PdfStandardPageSize", 0);
					}
					catch
                    {
						result.StandardPageSize = PageSize.a4paper;
                    }

					try
                    {
						// Written by the setter as an int DWORD and read back the same way;
						// missing or unreadable gives 10.
						result.StandardFontSize = Convert.ToInt32(solteniaProductKey.GetValue("PdfStandardFontSize", 10));
					}
					catch
                    {
						result.StandardFontSize = 10;
                    }

					try
                    {
						// The setter passes decimals, which SetValue stores as their text, so
						// Convert.ToDecimal parses text such as "25.5" back. A missing value gives
						// the int default 25, converted to 25m.
						result.MarginLeft = Convert.ToDecimal(solteniaProductKey.GetValue("PdfMarginLeft", 25));
					}
					catch
                    {
						result.MarginLeft = 25m;
                    }

					try
                    {
						// Same handling as the left margin, with the same default of 25.
						result.MarginRight = Convert.ToDecimal(solteniaProductKey.GetValue("PdfMarginRight", 25));
					}
					catch
                    {
						result.MarginRight = 25m;
                    }

					try
                    {
						result.MarginTop = Convert.ToDecimal(solteniaProductKey.GetValue("PdfMarginTop", 25));
					}
					catch
                    {
						result.MarginTop = 25m;
                    }

					try
                    {
						result.MarginBottom = Convert.ToDecimal(solteniaProductKey.GetValue("PdfMarginBottom", 25));
					}
					catch
                    {
						result.MarginBottom = 25m;
                    }

					try
                    {
						// Missing or unreadable gives 3; like the margins, it is stored as decimal
						// text.
						result.ColumnSeparatorWidth = Convert.ToDecimal(solteniaProductKey.GetValue("PdfColumnSeparatorWidth", 3));
					}
					catch
                    {
						result.ColumnSeparatorWidth = 3m;
                    }

					try
                    {
						// Missing or unreadable gives 0; like the margins, it is stored as decimal
						// text.
						result.ColumnSeparatorRuleWidth = Convert.ToDecimal(solteniaProductKey.GetValue("PdfColumnSeparatorRuleWidth", 0));
					}
					catch
					{
						result.ColumnSeparatorRuleWidth = 0m;
                    }
				}

				return result;
            }
			set
            {
				// A null object is rejected before any value is written.
				if (value == null)
					throw new ArgumentNullException(nameof(PdfRendererOptions));

				using (var solteniaProductKey = OpenSolteniaRegistryKey())
                {
					// The page size is written as its int value, the form that the getter's cast
					// expects.
					solteniaProductKey.SetValue("PdfStandardPageSize", (int)value.StandardPageSize);
					solteniaProductKey.SetValue("PdfStandardFontSize", value.StandardFontSize);
					// The margins and separator widths are written as decimals, which the registry
					// keeps as text; the getter parses them back with Convert.ToDecimal.
					solteniaProductKey.SetValue("PdfMarginLeft", value.MarginLeft);
					solteniaProductKey.SetValue("PdfMarginRight", value.MarginRight);
					solteniaProductKey.SetValue("PdfMarginTop", value.MarginTop);
					solteniaProductKey.SetValue("PdfMarginBottom", value.MarginBottom);
					solteniaProductKey.SetValue("PdfColumnSeparatorWidth", value.ColumnSeparatorWidth);
					solteniaProductKey.SetValue("PdfColumnSeparatorRuleWidth", value.ColumnSeparatorRuleWidth);
				}
			}
        }

		/// <summary>
		/// Read from and written to the registry on every access; a missing or unreadable value
		/// gives 265.
		/// </summary>
		public static int PdfGeneratorSplitterDistance
		{
			get
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey())
				{
					try
					{
						return Convert.ToInt32(solteniaProductKey.GetValue("PdfGeneratorSplitterDistance", 265));
					}
					catch
					{
						return 265;
					}
				}
			}
			set
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey())
				{
					// An int, so it is stored as a DWORD and Convert.ToInt32 reads it back
					// unchanged.
					solteniaProductKey.SetValue("PdfGeneratorSplitterDistance", value);
				}
			}
		}


		/// <summary>
		/// Like the five folder properties after it, this is read and written directly on each
		/// access and is stored as plain text.
		/// </summary>
		public static string LastKnowledgebaseFolder
		{
			get
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					try {
						// GetValue without a default returns null for a missing value, so ToString
						// throws a NullReferenceException and the catch returns the user's
						// documents folder.
						return solteniaProductKey.GetValue("LastKnowledgebaseFolder").ToString();
					}
					catch {
						return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					}
				}
			}
			set
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					// A null folder makes SetValue throw an ArgumentNullException, and the stored
					// value stays as it was.
					solteniaProductKey.SetValue("LastKnowledgebaseFolder", value);
				}
			}
		}

		/// <summary>
		/// Same missing-value path as LastKnowledgebaseFolder: with no stored value it falls back
		/// to the user's documents folder.
		/// </summary>
		public static string BackupKnowledgebaseFolder
		{
			get
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					try
					{
						return solteniaProductKey.GetValue("BackupKnowledgebaseFolder").ToString();
					}
					catch
					{
						return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					}
				}
			}
			set
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					solteniaProductKey.SetValue("BackupKnowledgebaseFolder", value);
				}
			}
		}

		/// <summary>
		/// Same pattern: stored as text, and a missing value falls back to the documents folder.
		/// </summary>
		public static string DocxOutputFolder
		{
			get
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					try
					{
						return solteniaProductKey.GetValue("DocxOutputFolder").ToString();
					}
					catch
					{
						return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					}
				}
			}
			set
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					solteniaProductKey.SetValue("DocxOutputFolder", value);
				}
			}
		}

		/// <summary>
		/// Same pattern: stored as text, and a missing value falls back to the documents folder.
		/// </summary>
		public static string HtmlOutputFolder
		{
			get
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					try
					{
						return solteniaProductKey.GetValue("HtmlOutputFolder").ToString();
					}
					catch
					{
						return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					}
				}
			}
			set
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					solteniaProductKey.SetValue("HtmlOutputFolder", value);
				}
			}
		}

		/// <summary>
		/// Same pattern: stored as text, and a missing value falls back to the documents folder.
		/// </summary>
		public static string LatexOutputFolder
		{
			get
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					try
					{
						return solteniaProductKey.GetValue("LatexOutputFolder").ToString();
					}
					catch
					{
						return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					}
				}
			}
			set
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					solteniaProductKey.SetValue("LatexOutputFolder", value);
				}
			}
		}

		/// <summary>
		/// Same pattern: stored as text, and a missing value falls back to the documents folder.
		/// </summary>
		public static string PdfOutputFolder
		{
			get
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					try
					{
						return solteniaProductKey.GetValue("PdfOutputFolder").ToString();
					}
					catch
					{
						return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					}
				}
			}
			set
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					solteniaProductKey.SetValue("PdfOutputFolder", value);
				}
			}
		}

		/// <summary>
		/// The address of the plain-text list of versions that the update check downloads. A
		/// missing value reads as the empty string, and the update check then keeps its own address.
		/// </summary>
		public static string SolteniaVersionsTxtUrl
		{
			get
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					try
					{
						// A missing value makes ToString throw on the null from GetValue, which is
						// how the catch produces the empty string.
						return solteniaProductKey.GetValue("SolteniaVersionsTxtUrl").ToString();
					}
					catch
					{
						return String.Empty;
					}
				}
			}
			set
			{
				using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

					// Written at once; a null value makes SetValue throw instead.
					solteniaProductKey.SetValue("SolteniaVersionsTxtUrl", value);
				}
			}
		}


		/// <summary>
		/// The auto-properties from here on are filled by LoadSettings and written by SaveSettings.
		/// Until LoadSettings runs they hold their types' default values, not the configured
		/// defaults.
		/// </summary>
		public static DateTimeFormatOption UseVerbatimToPhrase
		{ get; set; }
		
		public static DashInDatesCharacterOption DashInDatesCharacter
		{ get; set; }
		/// <summary>
		/// Worked out from DashInDatesCharacter on each read and never stored. Only the two options
		/// below map to a character; any other value throws, and ApplyDateTimeFormatSettings passes
		/// that exception on.
		/// </summary>
		public static char DashInDatesChar
		{
			get
			{
				switch (UserData.DashInDatesCharacter)
				{
					case DashInDatesCharacterOption.EnDash:
						return '–';     // '–' (en-dash)
                    case DashInDatesCharacterOption.FigureDash:
                        return '‒';     // '‒' (figure-dash)
                    default:
                        throw new NotImplementedException("Missing c for DashInDatesCharacter.");
				}
			}
		}

		public static DateTimeFormatOption UseDashSpacing
		{ get; set; }

		public static SpecialSpatiumOption SpecialSpatium
		{ get; set; }
		/// <summary>
		/// Worked out from SpecialSpatium on each read and never stored. The three options below
		/// each map to one character; any other value throws when a formatter is configured.
		/// </summary>
		public static char SpecialSpatiumChar
		{
			get
			{
				switch (UserData.SpecialSpatium)
				{
					case SpecialSpatiumOption.ThinSpace:
						return '\u2009';        // (Unicode hex code #2009); thin space
					case SpecialSpatiumOption.NarrowNoBreakSpace:
						return '\u202F';        // (Unicode hex code #202F); narrow no-break space
                    case SpecialSpatiumOption.Space:
                        return ' ';             // (Unicode hex code #0020); the common space
                    default:
                        throw new NotImplementedException("Missing c for SpecialSpatium.");
				}
			}
		}

		public static bool AllowShortYearPeriod
		{ get; set; }

		public static DisplayOption ShowTimezone
		{ get; set; }
		/// <summary>
		/// Saved as three separate registry values (sign, hours and minutes) and rebuilt from them
		/// by LoadSettings. ApplyDateTimeFormatSettings adds it to a formatter's offset whitelist.
		/// </summary>
		public static UtcOffset StandardUtcOffset
		{ get; set; }
		public static TimezoneFormatOption TimezoneStyle
		{ get; set; }

		public static bool UsePseudoDecade
        { get; set; }


        public static NoDateStyleEng NoDateStyleEng
		{ get; set; }

		public static DateOrderEng DateOrderEng
		{ get; set; }

		/// <summary>
		/// Not read with Enum.Parse: LoadSettings looks it up with
		/// EraDesignationSystemEng.ByNameOrDefault, and SaveSettings stores its Name.
		/// </summary>
		public static EraDesignationSystemEng EraDesignationEng
		{ get; set; }
		/// <summary>
		/// Stored as an int DWORD and read back with Convert.ToInt32.
		/// </summary>
		public static int EraDesignatorLimitEng
		{ get; set; }

		public static bool AbbreviateCenturyEng
		{ get; set; }

		public static MonthNamingStyleEng MonthNamingStyleEng
		{ get; set; }

		public static DayNumberingStyleEng DayNumberingStyleEng
		{ get; set; }

		public static HourDesignationEng HourDesignationEng
		{ get; set; }

		public static CasingStyleEng FirstLetterCaseEng
		{ get; set; }

		public static bool ShowDayOfWeekEng
		{ get; set; }

		public static bool ShowArticleWithDayOfWeekEng
		{ get; set; }

		public static DayOfWeekNamingStyleEng DayOfWeekNamingStyleEng
		{ get; set; }


		public static NoDateStyleDeu NoDateStyleDeu
		{ get; set; }

		public static EraDesignationSystemDeu EraDesignationDeu
		{ get; set; }

		public static EraDesignatorWhitespaceDeu EraDesignatorWhitespaceDeu
		{ get; set; }

		/// <summary>
		/// Stored as an int DWORD and read back with Convert.ToInt32, with
		/// DateFormatGermanConfigs.Default supplying the fallback.
		/// </summary>
		public static int EraDesignatorLimitDeu
		{ get; set; }


		public static bool AbbreviateDecagigenniumDeu
		{ get; set; }

		public static bool AbbreviateGigenniumDeu
		{ get; set; }

		public static bool AbbreviateHectomegenniumDeu
		{ get; set; }
		public static bool AbbreviateDecamegenniumDeu
		{ get; set; }

		public static bool AbbreviateMegenniumDeu
		{ get; set; }

		public static bool AbbreviateHectomillenniumDeu
		{ get; set; }
		public static bool AbbreviateDecamillenniumDeu
		{ get; set; }

		public static bool AbbreviateMillenniumDeu
		{ get; set; }

		public static bool AbbreviateCenturyDeu
		{ get; set; }

		public static bool AbbreviateDecadeDeu
		{ get; set; }


		public static MonthNamingStyleDeu MonthNamingStyleDeu
		{ get; set; }

		public static CasingStyleDeu FirstLetterCaseDeu
		{ get; set; }

		public static bool ShowDayOfWeekDeu
		{ get; set; }

		public static bool ShowArticleWithDayOfWeekDeu
		{ get; set; }

		public static DayOfWeekNamingStyleDeu DayOfWeekNamingStyleDeu
		{ get; set; }


		/// <summary>
		/// Loaded from the registry as text, or taken from ToolsConfigs.Default when no value is
		/// stored.
		/// </summary>
		public static string HtmlEditorPath
		{ get; set; }

		/// <summary>
		/// Loaded and saved like HtmlEditorPath; it must be non-null when SaveSettings runs.
		/// </summary>
		public static string LualatexPath
		{ get; set; }


		/// <summary>
		/// Twelve prompt flags, this one and the eleven after it. Each is loaded and saved as a
		/// bool under a value of the same name, and SecurityPromptsConfigs.Default supplies the
		/// fallback.
		/// </summary>
		public static bool SecurityPromptDeleteEventAlways
		{ get; set; }

		public static bool SecurityPromptDeleteEventWhenInSelection
		{ get; set; }

		public static bool SecurityPromptDeleteEventWhenTagged
		{ get; set; }

		public static bool SecurityPromptDeleteEventWhenGuidAttached
		{ get; set; }

		public static bool SecurityPromptRemoveTagFromEvent
		{ get; set; }

		public static bool SecurityPromptRemoveGuidFromEvent
		{ get; set; }


		public static bool SecurityPromptDeleteSelectionAlways
		{ get; set; }

		public static bool SecurityPromptDeleteSelectionWhenNotEmpty
		{ get; set; }

		public static bool SecurityPromptRemoveEventFromSelection
		{ get; set; }


		public static bool SecurityPromptDeleteChronologyAlways
		{ get; set; }

		public static bool SecurityPromptDeleteChronologyWhenNotEmpty
		{ get; set; }

		public static bool SecurityPromptRemoveColumnFromChronology
		{ get; set; }


		/// <summary>
		/// Stored as the enum member's name and parsed back ignoring case.
		/// </summary>
		public static UpdateChecksFrequency UpdateChecksFrequency
		{ get; set; }


		public static bool ShowHelp
		{ get; set; }


		/// <summary>
		/// Persisted as its IETF language tag and rebuilt with new Language(tag) by LoadSettings.
		/// </summary>
		public static Language AppDefaultLanguage
		{ get; set; }

		public static OptionSource DisplayDateTimeFormatSource
		{ get; set; }


		/// <summary>
		/// Opens the key once and reads each auto-property in its own try block. A value that is
		/// missing, of the wrong kind or unparsable therefore resets only that property, to the
		/// default from the matching configs class. Bools and enums come back as the text
		/// SaveSettings wrote, and Enum.Parse is called with ignoreCase, so "endash" still reads as
		/// EnDash.
		/// </summary>
		public static void LoadSettings()
		{
			using (var solteniaProductKey = OpenSolteniaRegistryKey()) {
				#region Registry ops
				// No default is passed to GetValue, so a missing value gives null, ToString
				// throws, and the catch supplies the configured path.
				try {LualatexPath = solteniaProductKey.GetValue("LualatexPath").ToString();}
				catch {
					LualatexPath = ToolsConfigs.Default.LualatexPath;
				}

				try {HtmlEditorPath = solteniaProductKey.GetValue("HtmlEditorPath").ToString();}
				catch {
					HtmlEditorPath = ToolsConfigs.Default.HtmlEditorPath;
				}

				// Here the configured default is also passed to GetValue, so a missing value never
				// reaches the catch; the catch handles only text that Convert.ToBoolean cannot
				// parse.
				try {ShowHelp = Convert.ToBoolean(solteniaProductKey.GetValue("ShowHelp", DisplayAndEditorConfigs.Default.ShowHelp));}
				catch {
					ShowHelp = DisplayAndEditorConfigs.Default.ShowHelp;
				}

				// The default is passed as its tag, so a stored tag and a missing value both go
				// through the Language constructor. If that constructor throws, the configured
				// Language object is used directly.
				try {AppDefaultLanguage = new Language(solteniaProductKey.GetValue("AppDefaultLanguage", DisplayAndEditorConfigs.Default.AppDefaultLanguage.IetfLanguageTag).ToString());}
				catch
				{
					AppDefaultLanguage = DisplayAndEditorConfigs.Default.AppDefaultLanguage;
				}

				// Enum.Parse gets the stored name, or the default's ToString when no value is
				// stored. A name that is no longer a member of OptionSource throws, and the catch
				// assigns the default.
				try {DisplayDateTimeFormatSource = (OptionSource)Enum.Parse(typeof(OptionSource), solteniaProductKey.GetValue("DisplayDateTimeFormatSource", DisplayAndEditorConfigs.Default.DisplayDateTimeFormatSource).ToString(), true);}
				catch
				{
					DisplayDateTimeFormatSource = DisplayAndEditorConfigs.Default.DisplayDateTimeFormatSource;
				}

				try {UseVerbatimToPhrase = (DateTimeFormatOption)Enum.Parse(typeof(DateTimeFormatOption), solteniaProductKey.GetValue("UseVerbatimToPhrase", DashesConfigs.Default.UseVerbatimToPhrase).ToString(), true);}
				catch
				{
					UseVerbatimToPhrase = DashesConfigs.Default.UseVerbatimToPhrase;
				}
				
				// Parsing checks only that the name is a member of the enum, while DashInDatesChar
				// maps just EnDash and FigureDash. Any other member that loads here still throws
				// later, when a formatter is configured.
				try {DashInDatesCharacter = (DashInDatesCharacterOption)Enum.Parse(typeof(DashInDatesCharacterOption), solteniaProductKey.GetValue("DashInDatesCharacter", DashesConfigs.Default.DashInDatesCharacter).ToString(), true);}
				catch
				{
					DashInDatesCharacter = DashesConfigs.Default.DashInDatesCharacter;
				}
				
				try {UseDashSpacing = (DateTimeFormatOption)Enum.Parse(typeof(DateTimeFormatOption), solteniaProductKey.GetValue("UseDashSpacing", DashesConfigs.Default.UseDashSpacing).ToString(), true);}
				catch
                {
					UseDashSpacing = DashesConfigs.Default.UseDashSpacing;
				}
				
				// As with the dash, SpecialSpatiumChar maps only ThinSpace, NarrowNoBreakSpace and
				// Space, so any other member that parses here throws once a formatter is
				// configured.
				try {SpecialSpatium = (SpecialSpatiumOption)Enum.Parse(typeof(SpecialSpatiumOption), solteniaProductKey.GetValue("SpecialSpatium", DashesConfigs.Default.SpecialSpatium).ToString(), true);}
				catch
				{
					SpecialSpatium = DashesConfigs.Default.SpecialSpatium;
				}

				// Bool pattern: the configured default goes to GetValue and the stored "True" or
				// "False" text is parsed by Convert.ToBoolean.
				try {AllowShortYearPeriod = Convert.ToBoolean(solteniaProductKey.GetValue("AllowShortYearPeriod", PeriodsAndTimezonesConfigs.Default.AllowShortYearPeriod));}
				catch
                {
					AllowShortYearPeriod = PeriodsAndTimezonesConfigs.Default.AllowShortYearPeriod;
				}

				try {ShowTimezone = (DisplayOption)Enum.Parse(typeof(DisplayOption), solteniaProductKey.GetValue("ShowTimezone", PeriodsAndTimezonesConfigs.Default.ShowTimezone).ToString(), true);}
				catch
				{
					ShowTimezone = PeriodsAndTimezonesConfigs.Default.ShowTimezone;
				}

				// All three parts must be present to rebuild the offset. If any is missing, the
				// configured default is used and its three parts are written back at once, so the
				// key is complete even if SaveSettings never runs.
				try {
					var standardUtcOffsetSign = solteniaProductKey.GetValue("StandardUtcOffsetSign");
					var standardUtcOffsetHours = solteniaProductKey.GetValue("StandardUtcOffsetHours");
					var standardUtcOffsetMinutes = solteniaProductKey.GetValue("StandardUtcOffsetMinutes");
					if (standardUtcOffsetSign is null || standardUtcOffsetHours is null || standardUtcOffsetMinutes is null)
                    {
						StandardUtcOffset = PeriodsAndTimezonesConfigs.Default.StandardUtcOffset;
						solteniaProductKey.SetValue("StandardUtcOffsetSign", StandardUtcOffset.Sign);
						solteniaProductKey.SetValue("StandardUtcOffsetHours", StandardUtcOffset.Hours);
						solteniaProductKey.SetValue("StandardUtcOffsetMinutes", StandardUtcOffset.Minutes);
					}
					else
                    {
						// For example, stored parts -1, 5 and 30 give new UtcOffset(-1, 5, 30). A
						// negative or non-numeric hour or minute makes Convert.ToUInt32 throw; the
						// catch then takes the default but, unlike the missing case, writes
						// nothing back.
						StandardUtcOffset = new UtcOffset(Convert.ToInt32(standardUtcOffsetSign),
							Convert.ToUInt32(standardUtcOffsetHours),
							Convert.ToUInt32(standardUtcOffsetMinutes));
                    }
					
				}
				catch
				{
					StandardUtcOffset = PeriodsAndTimezonesConfigs.Default.StandardUtcOffset;
				}

				try {TimezoneStyle = (TimezoneFormatOption)Enum.Parse(typeof(TimezoneFormatOption), solteniaProductKey.GetValue("TimezoneStyle", PeriodsAndTimezonesConfigs.Default.TimezoneStyle).ToString(), true);}
				catch
				{
					TimezoneStyle = PeriodsAndTimezonesConfigs.Default.TimezoneStyle;
				}

				try {UsePseudoDecade = Convert.ToBoolean(solteniaProductKey.GetValue("UsePseudoDecade", PeriodsAndTimezonesConfigs.Default.UsePseudoDecade)); }
				catch
				{
					UsePseudoDecade = PeriodsAndTimezonesConfigs.Default.UsePseudoDecade;
				}

				try {NoDateStyleEng = (NoDateStyleEng)Enum.Parse(typeof(NoDateStyleEng), solteniaProductKey.GetValue("NoDateStyleEng", DateFormatEnglishConfigs.Default.NoDateStyleEng).ToString(), true);}
				catch
				{
					NoDateStyleEng = DateFormatEnglishConfigs.Default.NoDateStyleEng;
				}

				try {DateOrderEng = (DateOrderEng)Enum.Parse(typeof(DateOrderEng), solteniaProductKey.GetValue("DateOrderEng", DateFormatEnglishConfigs.Default.DateOrderEng).ToString(), true);}
				catch
                {
					DateOrderEng = DateFormatEnglishConfigs.Default.DateOrderEng;
				}

				// Looked up by name rather than parsed. The stored text is what SaveSettings
				// writes from EraDesignationEng.Name; when no value is stored, the default
				// object's ToString is passed in its place.
				try {EraDesignationEng = EraDesignationSystemEng.ByNameOrDefault(solteniaProductKey.GetValue("EraDesignationEng", DateFormatEnglishConfigs.Default.EraDesignationEng).ToString());}
				catch
				{
					EraDesignationEng = DateFormatEnglishConfigs.Default.EraDesignationEng;
				}

				// An int limit, stored as a DWORD; missing or unreadable gives the configured
				// English limit.
				try {EraDesignatorLimitEng = Convert.ToInt32(solteniaProductKey.GetValue("EraDesignatorLimitEng", DateFormatEnglishConfigs.Default.EraDesignatorLimitEng));}
				catch
				{
					EraDesignatorLimitEng = DateFormatEnglishConfigs.Default.EraDesignatorLimitEng;
				}

				try {AbbreviateCenturyEng = Convert.ToBoolean(solteniaProductKey.GetValue("AbbreviateCenturyEng", DateFormatEnglishConfigs.Default.AbbreviateCenturyEng));}
				catch
				{
					AbbreviateCenturyEng = DateFormatEnglishConfigs.Default.AbbreviateCenturyEng;
				}

				try {MonthNamingStyleEng = (MonthNamingStyleEng)Enum.Parse(typeof(MonthNamingStyleEng), solteniaProductKey.GetValue("MonthNamingStyleEng", DateFormatEnglishConfigs.Default.MonthNamingStyleEng).ToString(), true);}
				catch
				{
					MonthNamingStyleEng = DateFormatEnglishConfigs.Default.MonthNamingStyleEng;
				}

				try {DayNumberingStyleEng = (DayNumberingStyleEng)Enum.Parse(typeof(DayNumberingStyleEng), solteniaProductKey.GetValue("DayNumberingStyleEng", DateFormatEnglishConfigs.Default.DayNumberingStyleEng).ToString(), true);}
				catch
				{
					DayNumberingStyleEng = DateFormatEnglishConfigs.Default.DayNumberingStyleEng;
				}

				try {HourDesignationEng = (HourDesignationEng)Enum.Parse(typeof(HourDesignationEng), solteniaProductKey.GetValue("HourDesignationEng", DateFormatEnglishConfigs.Default.HourDesignationEng).ToString(), true);}
				catch
				{
					HourDesignationEng = DateFormatEnglishConfigs.Default.HourDesignationEng;
				}

				try {FirstLetterCaseEng = (CasingStyleEng)Enum.Parse(typeof(CasingStyleEng), solteniaProductKey.GetValue("FirstLetterCaseEng", DateFormatEnglishConfigs.Default.FirstLetterCaseEng).ToString(), true);}
				catch
				{
					FirstLetterCaseEng = DateFormatEnglishConfigs.Default.FirstLetterCaseEng;
				}

				try {ShowDayOfWeekEng = Convert.ToBoolean(solteniaProductKey.GetValue("ShowDayOfWeekEng", DateFormatEnglishConfigs.Default.ShowDayOfWeekEng));}
				catch
				{
					ShowDayOfWeekEng = DateFormatEnglishConfigs.Default.ShowDayOfWeekEng;
				}

				try {ShowArticleWithDayOfWeekEng = Convert.ToBoolean(solteniaProductKey.GetValue("ShowArticleWithDayOfWeekEng", DateFormatEnglishConfigs.Default.ShowArticleWithDayOfWeekEng));}
				catch
				{
					ShowArticleWithDayOfWeekEng = DateFormatEnglishConfigs.Default.ShowArticleWithDayOfWeekEng;
				}

				try {DayOfWeekNamingStyleEng = (DayOfWeekNamingStyleEng)Enum.Parse(typeof(DayOfWeekNamingStyleEng), solteniaProductKey.GetValue("DayOfWeekNamingStyleEng", DateFormatEnglishConfigs.Default.DayOfWeekNamingStyleEng).ToString(), true);}
				catch
				{
					DayOfWeekNamingStyleEng = DateFormatEnglishConfigs.Default.DayOfWeekNamingStyleEng;
				}

				// Unlike the lines around it, no default goes to GetValue here or in the next two
				// reads. A missing value returns null, ToString throws a NullReferenceException,
				// and the catch assigns the configured default, which gives the same result by
				// another route.
				try {NoDateStyleDeu = (NoDateStyleDeu)Enum.Parse(typeof(NoDateStyleDeu), solteniaProductKey.GetValue("NoDateStyleDeu").ToString(), true);}
				catch
				{
					NoDateStyleDeu = DateFormatGermanConfigs.Default.NoDateStyleDeu;
				}

				try {EraDesignationDeu = (EraDesignationSystemDeu)Enum.Parse(typeof(EraDesignationSystemDeu), solteniaProductKey.GetValue("EraDesignationDeu").ToString(), true);}
				catch
				{
					EraDesignationDeu = DateFormatGermanConfigs.Default.EraDesignationDeu;
				}

				try {EraDesignatorWhitespaceDeu = (EraDesignatorWhitespaceDeu)Enum.Parse(typeof(EraDesignatorWhitespaceDeu), solteniaProductKey.GetValue("EraDesignatorWhitespaceDeu").ToString(), true);}
				catch
				{
					EraDesignatorWhitespaceDeu = DateFormatGermanConfigs.Default.EraDesignatorWhitespaceDeu;
				}

				try {EraDesignatorLimitDeu = Convert.ToInt32(solteniaProductKey.GetValue("EraDesignatorLimitDeu", DateFormatGermanConfigs.Default.EraDesignatorLimitDeu));}
				catch
				{
					EraDesignatorLimitDeu = DateFormatGermanConfigs.Default.EraDesignatorLimitDeu;
				}

				// This flag and the nine after it follow the bool pattern: the default goes to
				// GetValue, Convert.ToBoolean parses the stored text, and
				// DateFormatGermanConfigs.Default covers failures.
				try {AbbreviateDecagigenniumDeu = Convert.ToBoolean(solteniaProductKey.GetValue("AbbreviateDecagigenniumDeu", DateFormatGermanConfigs.Default.AbbreviateDecagigenniumDeu));}
				catch
				{
					AbbreviateDecagigenniumDeu = DateFormatGermanConfigs.Default.AbbreviateDecagigenniumDeu;
				}

				try {AbbreviateGigenniumDeu = Convert.ToBoolean(solteniaProductKey.GetValue("AbbreviateGigenniumDeu", DateFormatGermanConfigs.Default.AbbreviateGigenniumDeu));}
				catch
				{
					AbbreviateGigenniumDeu = DateFormatGermanConfigs.Default.AbbreviateGigenniumDeu;
				}

				try {AbbreviateHectomegenniumDeu = Convert.ToBoolean(solteniaProductKey.GetValue("AbbreviateHectomegenniumDeu", DateFormatGermanConfigs.Default.AbbreviateHectomegenniumDeu));}
				catch
				{
					AbbreviateHectomegenniumDeu = DateFormatGermanConfigs.Default.AbbreviateHectomegenniumDeu;
				}

				try {AbbreviateDecamegenniumDeu = Convert.ToBoolean(solteniaProductKey.GetValue("AbbreviateDecamegenniumDeu", DateFormatGermanConfigs.Default.AbbreviateDecamegenniumDeu));}
				catch
				{
					AbbreviateDecamegenniumDeu = DateFormatGermanConfigs.Default.AbbreviateDecamegenniumDeu;
				}

				try {AbbreviateMegenniumDeu = Convert.ToBoolean(solteniaProductKey.GetValue("AbbreviateMegenniumDeu", DateFormatGermanConfigs.Default.AbbreviateMegenniumDeu));}
				catch
				{
					AbbreviateMegenniumDeu = DateFormatGermanConfigs.Default.AbbreviateMegenniumDeu;
				}

				try {AbbreviateHectomillenniumDeu = Convert.ToBoolean(solteniaProductKey.GetValue("AbbreviateHectomillenniumDeu", DateFormatGermanConfigs.Default.AbbreviateHectomillenniumDeu));}
				catch
				{
					AbbreviateHectomillenniumDeu = DateFormatGermanConfigs.Default.AbbreviateHectomillenniumDeu;
				}

				try {AbbreviateDecamillenniumDeu = Convert.ToBoolean(solteniaProductKey.GetValue("AbbreviateDecamillenniumDeu", DateFormatGermanConfigs.Default.AbbreviateDecamillenniumDeu));}
				catch
				{
					AbbreviateDecamillenniumDeu = DateFormatGermanConfigs.Default.AbbreviateDecamillenniumDeu;
				}

				try {AbbreviateMillenniumDeu = Convert.ToBoolean(solteniaProductKey.GetValue("AbbreviateMillenniumDeu", DateFormatGermanConfigs.Default.AbbreviateMillenniumDeu));}
				catch
				{
					AbbreviateMillenniumDeu = DateFormatGermanConfigs.Default.AbbreviateMillenniumDeu;
				}

				try {AbbreviateCenturyDeu = Convert.ToBoolean(solteniaProductKey.GetValue("AbbreviateCenturyDeu", DateFormatGermanConfigs.Default.AbbreviateCenturyDeu));}
				catch
				{
					AbbreviateCenturyDeu = DateFormatGermanConfigs.Default.AbbreviateCenturyDeu;
				}

				try {AbbreviateDecadeDeu = Convert.ToBoolean(solteniaProductKey.GetValue("AbbreviateDecadeDeu", DateFormatGermanConfigs.Default.AbbreviateDecadeDeu));}
				catch
				{
					AbbreviateDecadeDeu = DateFormatGermanConfigs.Default.AbbreviateDecadeDeu;
				}

				// German month, casing and day-of-week options use the enum pattern again, with
				// the configured default passed to GetValue.
				try {MonthNamingStyleDeu = (MonthNamingStyleDeu)Enum.Parse(typeof(MonthNamingStyleDeu), solteniaProductKey.GetValue("MonthNamingStyleDeu", DateFormatGermanConfigs.Default.MonthNamingStyleDeu).ToString(), true);}
				catch
				{
					MonthNamingStyleDeu = DateFormatGermanConfigs.Default.MonthNamingStyleDeu;
				}

				try {FirstLetterCaseDeu = (CasingStyleDeu)Enum.Parse(typeof(CasingStyleDeu), solteniaProductKey.GetValue("FirstLetterCaseDeu", DateFormatGermanConfigs.Default.FirstLetterCaseDeu).ToString(), true);}
				catch
				{
					FirstLetterCaseDeu = DateFormatGermanConfigs.Default.FirstLetterCaseDeu;
				}

				try {ShowDayOfWeekDeu = Convert.ToBoolean(solteniaProductKey.GetValue("ShowDayOfWeekDeu", DateFormatGermanConfigs.Default.ShowDayOfWeekDeu));}
				catch
				{
					ShowDayOfWeekDeu = DateFormatGermanConfigs.Default.ShowDayOfWeekDeu;
				}

				try {ShowArticleWithDayOfWeekDeu = Convert.ToBoolean(solteniaProductKey.GetValue("ShowArticleWithDayOfWeekDeu", DateFormatGermanConfigs.Default.ShowArticleWithDayOfWeekDeu));}
				catch
				{
					ShowArticleWithDayOfWeekDeu = DateFormatGermanConfigs.Default.ShowArticleWithDayOfWeekDeu;
				}

				try {DayOfWeekNamingStyleDeu = (DayOfWeekNamingStyleDeu)Enum.Parse(typeof(DayOfWeekNamingStyleDeu), solteniaProductKey.GetValue("DayOfWeekNamingStyleDeu", DateFormatGermanConfigs.Default.DayOfWeekNamingStyleDeu).ToString(), true);}
				catch
				{
					DayOfWeekNamingStyleDeu = DateFormatGermanConfigs.Default.DayOfWeekNamingStyleDeu;
				}

				// The twelve prompt flags follow the bool pattern, each with its own
				// SecurityPromptsConfigs default.
				try {SecurityPromptDeleteEventAlways = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptDeleteEventAlways", SecurityPromptsConfigs.Default.SecurityPromptDeleteEventAlways));}
				catch
				{
					SecurityPromptDeleteEventAlways = SecurityPromptsConfigs.Default.SecurityPromptDeleteEventAlways;
				}

				try {SecurityPromptDeleteEventWhenInSelection = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptDeleteEventWhenInSelection", SecurityPromptsConfigs.Default.SecurityPromptDeleteEventWhenInSelection));}
				catch
				{
					SecurityPromptDeleteEventWhenInSelection = SecurityPromptsConfigs.Default.SecurityPromptDeleteEventWhenInSelection;
				}

				try {SecurityPromptDeleteEventWhenTagged = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptDeleteEventWhenTagged", SecurityPromptsConfigs.Default.SecurityPromptDeleteEventWhenTagged));}
				catch
				{
					SecurityPromptDeleteEventWhenTagged = SecurityPromptsConfigs.Default.SecurityPromptDeleteEventWhenTagged;
				}

				try {SecurityPromptDeleteEventWhenGuidAttached = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptDeleteEventWhenGuidAttached", SecurityPromptsConfigs.Default.SecurityPromptDeleteEventWhenGuidAttached));}
				catch
				{
					SecurityPromptDeleteEventWhenGuidAttached = SecurityPromptsConfigs.Default.SecurityPromptDeleteEventWhenGuidAttached;
				}

				try {SecurityPromptRemoveTagFromEvent = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptRemoveTagFromEvent", SecurityPromptsConfigs.Default.SecurityPromptRemoveTagFromEvent));}
				catch
				{
					SecurityPromptRemoveTagFromEvent = SecurityPromptsConfigs.Default.SecurityPromptRemoveTagFromEvent;
				}

				try {SecurityPromptRemoveGuidFromEvent = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptRemoveGuidFromEvent", SecurityPromptsConfigs.Default.SecurityPromptRemoveGuidFromEvent));}
				catch
				{
					SecurityPromptRemoveGuidFromEvent = SecurityPromptsConfigs.Default.SecurityPromptRemoveGuidFromEvent;
				}

				try {SecurityPromptDeleteSelectionAlways = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptDeleteSelectionAlways", SecurityPromptsConfigs.Default.SecurityPromptDeleteSelectionAlways));}
				catch
				{
					SecurityPromptDeleteSelectionAlways = SecurityPromptsConfigs.Default.SecurityPromptDeleteSelectionAlways;
				}

				try {SecurityPromptDeleteSelectionWhenNotEmpty = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptDeleteSelectionWhenNotEmpty", SecurityPromptsConfigs.Default.SecurityPromptDeleteSelectionWhenNotEmpty));}
				catch
				{
					SecurityPromptDeleteSelectionWhenNotEmpty = SecurityPromptsConfigs.Default.SecurityPromptDeleteSelectionWhenNotEmpty;
				}

				try {SecurityPromptRemoveEventFromSelection = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptRemoveEventFromSelection", SecurityPromptsConfigs.Default.SecurityPromptRemoveEventFromSelection));}
				catch
				{
					SecurityPromptRemoveEventFromSelection = SecurityPromptsConfigs.Default.SecurityPromptRemoveEventFromSelection;
				}

				try {SecurityPromptDeleteChronologyAlways = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptDeleteChronologyAlways", SecurityPromptsConfigs.Default.SecurityPromptDeleteChronologyAlways));}
				catch
				{
					SecurityPromptDeleteChronologyAlways = SecurityPromptsConfigs.Default.SecurityPromptDeleteChronologyAlways;
				}

				try {SecurityPromptDeleteChronologyWhenNotEmpty = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptDeleteChronologyWhenNotEmpty", SecurityPromptsConfigs.Default.SecurityPromptDeleteChronologyWhenNotEmpty));}
				catch
				{
					SecurityPromptDeleteChronologyWhenNotEmpty = SecurityPromptsConfigs.Default.SecurityPromptDeleteChronologyWhenNotEmpty;
				}

				try {SecurityPromptRemoveColumnFromChronology = Convert.ToBoolean(solteniaProductKey.GetValue("SecurityPromptRemoveColumnFromChronology", SecurityPromptsConfigs.Default.SecurityPromptRemoveColumnFromChronology));}
				catch
				{
					SecurityPromptRemoveColumnFromChronology = SecurityPromptsConfigs.Default.SecurityPromptRemoveColumnFromChronology;
				}

				// Enum pattern; a member name that no longer exists falls back to
				// UpdateChecksConfigs.Default.
				try {UpdateChecksFrequency = (UpdateChecksFrequency)Enum.Parse(typeof(UpdateChecksFrequency), solteniaProductKey.GetValue("UpdateChecksFrequency", UpdateChecksConfigs.Default.UpdateChecksFrequency).ToString(), true);}
				catch
				{
					UpdateChecksFrequency = UpdateChecksConfigs.Default.UpdateChecksFrequency;
				}
				#endregion
			}
		}

		/// <summary>
		/// Writes the auto-properties that LoadSettings reads, under the same value names.
		/// RegistryKey.SetValue stores an int as a DWORD and any other object as its ToString text,
		/// so bools become "True" or "False" and enums their member names, the forms that
		/// Convert.ToBoolean and Enum.Parse expect. Values written before an exception stay
		/// written.
		/// </summary>
		public static void SaveSettings()
		{
			using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

				// LoadSettings has to run first, because a null path makes SetValue throw an
				// ArgumentNullException here, before any other value is written.
				solteniaProductKey.SetValue("LualatexPath", LualatexPath);
				solteniaProductKey.SetValue("HtmlEditorPath", HtmlEditorPath);


				solteniaProductKey.SetValue("ShowHelp", ShowHelp);


				// Stored as the tag text that LoadSettings hands to new Language(...).
				solteniaProductKey.SetValue("AppDefaultLanguage", AppDefaultLanguage.IetfLanguageTag);
				solteniaProductKey.SetValue("DisplayDateTimeFormatSource", DisplayDateTimeFormatSource);


				// Enums are stored as their member names, not as numbers, so reordering an enum's
				// members does not change what is read back.
				solteniaProductKey.SetValue("UseVerbatimToPhrase", UseVerbatimToPhrase);
				solteniaProductKey.SetValue("DashInDatesCharacter", DashInDatesCharacter);
				solteniaProductKey.SetValue("UseDashSpacing", UseDashSpacing);
				solteniaProductKey.SetValue("SpecialSpatium", SpecialSpatium);


				solteniaProductKey.SetValue("AllowShortYearPeriod", AllowShortYearPeriod);

				solteniaProductKey.SetValue("UsePseudoDecade", UsePseudoDecade);

				solteniaProductKey.SetValue("ShowTimezone", ShowTimezone);
				// The offset is split into three values, the same names LoadSettings needs all of
				// before it rebuilds the offset.
				solteniaProductKey.SetValue("StandardUtcOffsetSign", StandardUtcOffset.Sign);
				solteniaProductKey.SetValue("StandardUtcOffsetHours", StandardUtcOffset.Hours);
				solteniaProductKey.SetValue("StandardUtcOffsetMinutes", StandardUtcOffset.Minutes);
				solteniaProductKey.SetValue("TimezoneStyle", TimezoneStyle);


				solteniaProductKey.SetValue("DateOrderEng", DateOrderEng);
				// Stored by Name, the text LoadSettings passes to ByNameOrDefault.
				solteniaProductKey.SetValue("EraDesignationEng", EraDesignationEng.Name);
				solteniaProductKey.SetValue("EraDesignatorLimitEng", EraDesignatorLimitEng);
				solteniaProductKey.SetValue("AbbreviateCenturyEng", AbbreviateCenturyEng);
				solteniaProductKey.SetValue("MonthNamingStyleEng", MonthNamingStyleEng);
				solteniaProductKey.SetValue("DayNumberingStyleEng", DayNumberingStyleEng);
				solteniaProductKey.SetValue("HourDesignationEng", HourDesignationEng);
				solteniaProductKey.SetValue("NoDateStyleEng", NoDateStyleEng);
				solteniaProductKey.SetValue("FirstLetterCaseEng", FirstLetterCaseEng);
				solteniaProductKey.SetValue("ShowDayOfWeekEng", ShowDayOfWeekEng);
				solteniaProductKey.SetValue("ShowArticleWithDayOfWeekEng", ShowArticleWithDayOfWeekEng);
				solteniaProductKey.SetValue("DayOfWeekNamingStyleEng", DayOfWeekNamingStyleEng);

				solteniaProductKey.SetValue("EraDesignationDeu", EraDesignationDeu);
				solteniaProductKey.SetValue("EraDesignatorWhitespaceDeu", EraDesignatorWhitespaceDeu);
				// An int, so it is stored as a DWORD.
				solteniaProductKey.SetValue("EraDesignatorLimitDeu", EraDesignatorLimitDeu);
				solteniaProductKey.SetValue("AbbreviateDecagigenniumDeu", AbbreviateDecagigenniumDeu);
				solteniaProductKey.SetValue("AbbreviateGigenniumDeu", AbbreviateGigenniumDeu);
				solteniaProductKey.SetValue("AbbreviateHectomegenniumDeu", AbbreviateHectomegenniumDeu);
				solteniaProductKey.SetValue("AbbreviateDecamegenniumDeu", AbbreviateDecamegenniumDeu);
				solteniaProductKey.SetValue("AbbreviateMegenniumDeu", AbbreviateMegenniumDeu);
				solteniaProductKey.SetValue("AbbreviateHectomillenniumDeu", AbbreviateHectomillenniumDeu);
				solteniaProductKey.SetValue("AbbreviateDecamillenniumDeu", AbbreviateDecamillenniumDeu);
				solteniaProductKey.SetValue("AbbreviateMillenniumDeu", AbbreviateMillenniumDeu);
				solteniaProductKey.SetValue("AbbreviateCenturyDeu", AbbreviateCenturyDeu);
				solteniaProductKey.SetValue("AbbreviateDecadeDeu", AbbreviateDecadeDeu);
				solteniaProductKey.SetValue("MonthNamingStyleDeu", MonthNamingStyleDeu);
				solteniaProductKey.SetValue("NoDateStyleDeu", NoDateStyleDeu);
				solteniaProductKey.SetValue("FirstLetterCaseDeu", FirstLetterCaseDeu);
				solteniaProductKey.SetValue("ShowDayOfWeekDeu", ShowDayOfWeekDeu);
				solteniaProductKey.SetValue("ShowArticleWithDayOfWeekDeu", ShowArticleWithDayOfWeekDeu);
				solteniaProductKey.SetValue("DayOfWeekNamingStyleDeu", DayOfWeekNamingStyleDeu);


				solteniaProductKey.SetValue("SecurityPromptDeleteEventAlways", SecurityPromptDeleteEventAlways);
				solteniaProductKey.SetValue("SecurityPromptDeleteEventWhenInSelection", SecurityPromptDeleteEventWhenInSelection);
				solteniaProductKey.SetValue("SecurityPromptDeleteEventWhenTagged", SecurityPromptDeleteEventWhenTagged);
				solteniaProductKey.SetValue("SecurityPromptDeleteEventWhenGuidAttached", SecurityPromptDeleteEventWhenGuidAttached);
				solteniaProductKey.SetValue("SecurityPromptRemoveTagFromEvent", SecurityPromptRemoveTagFromEvent);
				solteniaProductKey.SetValue("SecurityPromptRemoveGuidFromEvent", SecurityPromptRemoveGuidFromEvent);
				solteniaProductKey.SetValue("SecurityPromptDeleteSelectionAlways", SecurityPromptDeleteSelectionAlways);
				solteniaProductKey.SetValue("SecurityPromptDeleteSelectionWhenNotEmpty", SecurityPromptDeleteSelectionWhenNotEmpty);
				solteniaProductKey.SetValue("SecurityPromptRemoveEventFromSelection", SecurityPromptRemoveEventFromSelection);
				solteniaProductKey.SetValue("SecurityPromptDeleteChronologyAlways", SecurityPromptDeleteChronologyAlways);
				solteniaProductKey.SetValue("SecurityPromptDeleteChronologyWhenNotEmpty", SecurityPromptDeleteChronologyWhenNotEmpty);
				solteniaProductKey.SetValue("SecurityPromptRemoveColumnFromChronology", SecurityPromptRemoveColumnFromChronology);


				solteniaProductKey.SetValue("UpdateChecksFrequency", UpdateChecksFrequency);
			}
		}


		/// <summary>
		/// Reads each layout value with its own default and fallback and passes them all, in
		/// constructor order, to a new MainFrmSettings. Nothing is cached, so each call reads the
		/// registry again.
		/// </summary>
		public static MainFrmSettings LoadMainFormLayout()
		{
			using (var solteniaProductKey = OpenSolteniaRegistryKey()) {
				var windowLocation = System.Drawing.Point.Empty;
				// Missing coordinates default to -1 each, giving Point(-1, -1). If either
				// coordinate cannot be converted, both are dropped and Point.Empty, (0, 0), is
				// used.
				try {windowLocation = new System.Drawing.Point(Convert.ToInt32(solteniaProductKey.GetValue("MainFrmLocationX", -1)), Convert.ToInt32(solteniaProductKey.GetValue("MainFrmLocationY", -1)));}
				catch {
					windowLocation = System.Drawing.Point.Empty;
				}

				var windowSize = System.Drawing.Size.Empty;
				// Missing width and height give 0 by 0, the same as Size.Empty; a conversion
				// failure on either dimension also yields Size.Empty.
				try {windowSize = new System.Drawing.Size(Convert.ToInt32(solteniaProductKey.GetValue("MainFrmSizeWidth", 0)), Convert.ToInt32(solteniaProductKey.GetValue("MainFrmSizeHeight", 0)));}
				catch {
					windowSize = System.Drawing.Size.Empty;
				}

				var windowMaximized = false;
				// SaveMainFormLayout stores this bool as "True" or "False"; missing or unparsable
				// text gives false.
				try {windowMaximized = Convert.ToBoolean(solteniaProductKey.GetValue("MainFrmMaximized", false));}
				catch {
					windowMaximized = false;
				}

				var jumpToSelection = true;
				// Missing or unreadable gives true; SaveMainFormLayout saves it under this same
				// name.
				try {jumpToSelection = Convert.ToBoolean(solteniaProductKey.GetValue("JumpToSelectionAfterEventInsertion", true));}
				catch {
					jumpToSelection = true;
				}

				var eventTablesRowDefHeight = 100.0;
				try {eventTablesRowDefHeight = Convert.ToDouble(solteniaProductKey.GetValue("EventTablesRowDefHeight", 100));}
				catch {
					eventTablesRowDefHeight = 100.0;
				}

				var eventDetailsRowDefHeight = 100.0;
				try {eventDetailsRowDefHeight = Convert.ToDouble(solteniaProductKey.GetValue("EventDetailsRowDefHeight", 100));}
				catch {
					eventDetailsRowDefHeight = 100.0;
				}

				var allEventsDateColumnWidth = 100.0;
				try {allEventsDateColumnWidth = Convert.ToDouble(solteniaProductKey.GetValue("AllEventsDateColumnWidth", 100));}
				catch {
					allEventsDateColumnWidth = 100.0;
				}

				var allEventsEventLabelColumnWidth = 100.0;
				try {allEventsEventLabelColumnWidth = Convert.ToDouble(solteniaProductKey.GetValue("AllEventsEventLabelColumnWidth", 100));}
				catch {
					allEventsEventLabelColumnWidth = 100.0;
				}

				var allEventsEventLanguageColumnWidth = 100.0;
				try {allEventsEventLanguageColumnWidth = Convert.ToDouble(solteniaProductKey.GetValue("AllEventsEventLanguageColumnWidth", 100));}
				catch {
					allEventsEventLanguageColumnWidth = 100.0;
				}

				var filteredEventsDateColumnWidth = 100.0;
				try {filteredEventsDateColumnWidth = Convert.ToDouble(solteniaProductKey.GetValue("FilteredEventsDateColumnWidth", 100));}
				catch {
					filteredEventsDateColumnWidth = 100.0;
				}

				var filteredEventsEventLabelColumnWidth = 100.0;
				try {filteredEventsEventLabelColumnWidth = Convert.ToDouble(solteniaProductKey.GetValue("FilteredEventsEventLabelColumnWidth", 100));}
				catch {
					filteredEventsEventLabelColumnWidth = 100.0;
				}

				var filteredEventsEventLanguageColumnWidth = 100.0;
				try {filteredEventsEventLanguageColumnWidth = Convert.ToDouble(solteniaProductKey.GetValue("FilteredEventsEventLanguageColumnWidth", 100));}
				catch {
					filteredEventsEventLanguageColumnWidth = 100.0;
				}

				var selectionsTablePanelDefWidth = 100.0;
				try {selectionsTablePanelDefWidth = Convert.ToDouble(solteniaProductKey.GetValue("SelectionsTablePanelDefWidth", 100));}
				catch {
					selectionsTablePanelDefWidth = 100.0;
				}

				var selectionEntriesTablePanelDefWidth = 100.0;
				try {selectionEntriesTablePanelDefWidth = Convert.ToDouble(solteniaProductKey.GetValue("SelectionEntriesTablePanelDefWidth", 100));}
				catch {
					selectionEntriesTablePanelDefWidth = 100.0;
				}

				var selectionEntriesDateColumnWidth = 100.0;
				try {selectionEntriesDateColumnWidth = Convert.ToDouble(solteniaProductKey.GetValue("SelectionEntriesDateColumnWidth", 100));}
				catch {
					selectionEntriesDateColumnWidth = 100.0;
				}

				var selectionEntriesEventLabelColumnWidth = 100.0;
				try {selectionEntriesEventLabelColumnWidth = Convert.ToDouble(solteniaProductKey.GetValue("SelectionEntriesEventLabelColumnWidth", 100));}
				catch {
					selectionEntriesEventLabelColumnWidth = 100.0;
				}

				var selectionEntriesEventLanguageColumnWidth = 100.0;
				try {selectionEntriesEventLanguageColumnWidth = Convert.ToDouble(solteniaProductKey.GetValue("SelectionEntriesEventLanguageColumnWidth", 100));}
				catch {
					selectionEntriesEventLanguageColumnWidth = 100.0;
				}

				// The description and note column widths default to 200 rather than 100.
				var eventDetailDescriptionColumnDefWidth = 200.0;
				try {eventDetailDescriptionColumnDefWidth = Convert.ToDouble(solteniaProductKey.GetValue("EventDetailDescriptionColumnDefWidth", 200));}
				catch {
					eventDetailDescriptionColumnDefWidth = 200.0;
				}

				var eventDetailNoteColumnDefWidth = 200.0;
				try {eventDetailNoteColumnDefWidth = Convert.ToDouble(solteniaProductKey.GetValue("EventDetailNoteColumnDefWidth", 200));}
				catch {
					eventDetailNoteColumnDefWidth = 200.0;
				}

				// The tags-and-GUIDs and event-finder widths use 280 when no value is stored.
				var eventDetailTagsAndGuidsColumnDefWidth = 280.0;
				try {eventDetailTagsAndGuidsColumnDefWidth = Convert.ToDouble(solteniaProductKey.GetValue("EventDetailTagsAndGuidsColumnDefWidth", 280));}
				catch {
					eventDetailTagsAndGuidsColumnDefWidth = 280.0;
				}

				var eventDetailEventFinderColumnDefWidth = 280.0;
				try {eventDetailEventFinderColumnDefWidth = Convert.ToDouble(solteniaProductKey.GetValue("EventDetailEventFinderColumnDefWidth", 280));}
				catch {
					eventDetailEventFinderColumnDefWidth = 200.0;
				}

				// Missing gives 65.
				var eventDetailEventLabelDataRowDefHeight = 65.0;
				try {eventDetailEventLabelDataRowDefHeight = Convert.ToDouble(solteniaProductKey.GetValue("EventDetailEventLabelDataRowDefHeight", 65));}
				catch {
					eventDetailEventLabelDataRowDefHeight = 65.0;
				}

				var eventDetailMiscDataRowDefHeight = 100.0;
				try {eventDetailMiscDataRowDefHeight = Convert.ToDouble(solteniaProductKey.GetValue("EventDetailMiscDataRowDefHeight", 100));}
				catch {
					eventDetailMiscDataRowDefHeight = 100.0;
				}

				var eventDetailTabControlSelectedIndex = 0;
				// Missing or unreadable gives index 0, the first tab.
				try {eventDetailTabControlSelectedIndex = Convert.ToInt32(solteniaProductKey.GetValue("EventDetailTabControlSelectedIndex", 0));}
				catch {
					eventDetailTabControlSelectedIndex = 0;
				}

				// The arguments are positional and must follow the MainFrmSettings constructor's
				// order; many of them are doubles, so swapping two of them would still compile.
				return new MainFrmSettings(
					windowLocation, windowSize, windowMaximized,

					jumpToSelection,
					eventTablesRowDefHeight, eventDetailsRowDefHeight,


					allEventsDateColumnWidth, allEventsEventLabelColumnWidth, allEventsEventLanguageColumnWidth,
					filteredEventsDateColumnWidth, filteredEventsEventLabelColumnWidth, filteredEventsEventLanguageColumnWidth,

					selectionsTablePanelDefWidth, selectionEntriesTablePanelDefWidth,
					selectionEntriesDateColumnWidth, selectionEntriesEventLabelColumnWidth, selectionEntriesEventLanguageColumnWidth,

					eventDetailDescriptionColumnDefWidth, eventDetailNoteColumnDefWidth,
					eventDetailTagsAndGuidsColumnDefWidth, eventDetailEventFinderColumnDefWidth,
					eventDetailEventLabelDataRowDefHeight, eventDetailMiscDataRowDefHeight,
					eventDetailTabControlSelectedIndex
				);
			}
		}

		/// <summary>
		/// Writes each value of settings under the name LoadMainFormLayout reads. The location and
		/// size are written as int DWORDs, and the other values are stored according to their
		/// types, as SetValue does elsewhere in this class.
		/// </summary>
		public static void SaveMainFormLayout(MainFrmSettings settings)
		{
			// A null argument is rejected before the key is opened, so nothing is written.
			if (settings == null)
				throw new ArgumentNullException(nameof(settings));

			using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

				solteniaProductKey.SetValue("MainFrmMaximized", settings.Maximized);
				solteniaProductKey.SetValue("MainFrmLocationX", settings.Location.X);
				solteniaProductKey.SetValue("MainFrmLocationY", settings.Location.Y);
				solteniaProductKey.SetValue("MainFrmSizeWidth", settings.Size.Width);
				solteniaProductKey.SetValue("MainFrmSizeHeight", settings.Size.Height);

				solteniaProductKey.SetValue("EventTablesRowDefHeight", settings.EventTablesRowDefHeight);
				solteniaProductKey.SetValue("EventDetailsRowDefHeight", settings.EventDetailsRowDefHeight);

				solteniaProductKey.SetValue("AllEventsDateColumnWidth", settings.AllEventsDateColumnWidth);
				solteniaProductKey.SetValue("AllEventsEventLabelColumnWidth", settings.AllEventsEventLabelColumnWidth);
				solteniaProductKey.SetValue("AllEventsEventLanguageColumnWidth", settings.AllEventsEventLanguageColumnWidth);
				solteniaProductKey.SetValue("FilteredEventsDateColumnWidth", settings.FilteredEventsDateColumnWidth);
				solteniaProductKey.SetValue("FilteredEventsEventLabelColumnWidth", settings.FilteredEventsEventLabelColumnWidth);
				solteniaProductKey.SetValue("FilteredEventsEventLanguageColumnWidth", settings.FilteredEventsEventLanguageColumnWidth);
				solteniaProductKey.SetValue("SelectionsTablePanelDefWidth", settings.SelectionsTablePanelDefWidth);
				solteniaProductKey.SetValue("SelectionEntriesTablePanelDefWidth", settings.SelectionEntriesTablePanelDefWidth);
				solteniaProductKey.SetValue("SelectionEntriesDateColumnWidth", settings.SelectionEntriesDateColumnWidth);
				solteniaProductKey.SetValue("SelectionEntriesEventLabelColumnWidth", settings.SelectionEntriesEventLabelColumnWidth);
				solteniaProductKey.SetValue("SelectionEntriesEventLanguageColumnWidth", settings.SelectionEntriesEventLanguageColumnWidth);

				solteniaProductKey.SetValue("EventDetailDescriptionColumnDefWidth", settings.EventDetailDescriptionColumnDefWidth);
				solteniaProductKey.SetValue("EventDetailNoteColumnDefWidth", settings.EventDetailNoteColumnDefWidth);
				solteniaProductKey.SetValue("EventDetailTagsAndGuidsColumnDefWidth", settings.EventDetailTagsAndGuidsColumnDefWidth);
				solteniaProductKey.SetValue("EventDetailEventFinderColumnDefWidth", settings.EventDetailEventFinderColumnDefWidth);
				solteniaProductKey.SetValue("EventDetailEventLabelDataRowDefHeight", settings.EventDetailEventLabelDataRowDefHeight);
				solteniaProductKey.SetValue("EventDetailMiscDataRowDefHeight", settings.EventDetailMiscDataRowDefHeight);
				solteniaProductKey.SetValue("EventDetailTabControlSelectedIndex", settings.EventDetailTabControlSelectedIndex);

				solteniaProductKey.SetValue("JumpToSelectionAfterEventInsertion", settings.JumpToSelectionAfterEventInsertion);
			}
		}

		/// <summary>
		/// Builds a SettingsDlgSettings from the registry, with SettingsDlgSettings.Default
		/// supplying each value that is not stored.
		/// </summary>
		public static SettingsDlgSettings LoadSettingsDlgLayout()
		{
			using (var solteniaProductKey = OpenSolteniaRegistryKey()) {

				var windowsWidth = 0d;
				var windowsHeight = 0d;
				var selectedSettingsTabIndex = 0;
				// All three reads share one try, so a single unreadable value resets width, height
				// and tab index together to SettingsDlgSettings.Default.
				try
				{
					windowsWidth = Convert.ToDouble(solteniaProductKey.GetValue("SettingsDlgWidth", SettingsDlgSettings.Default.Width));
					windowsHeight = Convert.ToDouble(solteniaProductKey.GetValue("SettingsDlgHeight", SettingsDlgSettings.Default.Height));
					selectedSettingsTabIndex = Convert.ToInt32(solteniaProductKey.GetValue("SettingsTabCtrlSelectedIndex", SettingsDlgSettings.Default.SettingsTabCtrlSelectedIndex));
				}
				catch
				{
					windowsWidth = SettingsDlgSettings.Default.Width;
					windowsHeight = SettingsDlgSettings.Default.Height;
					selectedSettingsTabIndex = SettingsDlgSettings.Default.SettingsTabCtrlSelectedIndex;
				}

				return new SettingsDlgSettings(windowsWidth, windowsHeight, selectedSettingsTabIndex);
			}
		}

		/// <summary>
		/// Counterpart of LoadSettingsDlgLayout, writing under the same three value names.
		/// </summary>
		public static void SaveSettingsDlgLayout(SettingsDlgSettings settings)
		{
			// A null argument is rejected before the key is opened.
			if (settings is null)
				throw new ArgumentNullException(nameof(settings));

			using (var solteniaProductKey = OpenSolteniaRegistryKey()) {
				solteniaProductKey.SetValue("SettingsDlgWidth", settings.Width);
				solteniaProductKey.SetValue("SettingsDlgHeight", settings.Height);
				solteniaProductKey.SetValue("SettingsTabCtrlSelectedIndex", settings.SettingsTabCtrlSelectedIndex);
			}
		}

		/// <summary>
		/// Copies the date and time format settings into a formatter: the shared ones first, then
		/// those of the formatter's language. Any subtype other than Eng or Deu throws.
		/// </summary>
		public static void ApplyDateTimeFormatSettings(DateTimeFormatter formatter)
		{
			// A null formatter throws here, before anything is set. The shared settings are
			// assigned before the type switch, so a formatter of an unsupported subtype has
			// already been changed when the default case throws.
			formatter.UseVerbatimToPhrase = UseVerbatimToPhrase;
			formatter.UseDashSpacing = UseDashSpacing;
			// DashInDatesChar and SpecialSpatiumChar are worked out from their options and throw
			// NotImplementedException for an unmapped option; the two settings above are already
			// applied by then.
			formatter.Dash = DashInDatesChar;
			formatter.SpecialSpatium = SpecialSpatiumChar;
			formatter.AllowShortYearPeriod = AllowShortYearPeriod;
			formatter.UsePseudoDecade = UsePseudoDecade;
			formatter.ShowTimezone = ShowTimezone;
			// Adds to the formatter's existing whitelist instead of replacing it, so applying the
			// settings twice to one formatter calls Add twice with the same offset.
			formatter.UtcOffsetWhitelist.Add(StandardUtcOffset);
			formatter.TimezoneStyle = TimezoneStyle;
			switch (formatter) {
				// The setting sets differ by language: only Eng sets DateOrder, DayNumberingStyle
				// and HourDesignation, while only Deu sets EraDesignatorWhitespace and the
				// Abbreviate flags other than AbbreviateCentury.
				case DateTimeFormatterEng formatterEng:
					formatterEng.DateOrder = DateOrderEng;
					formatterEng.EraDesignation = EraDesignationEng;
					formatterEng.EraDesignatorLimit = EraDesignatorLimitEng;
					formatterEng.AbbreviateCentury = AbbreviateCenturyEng;
					formatterEng.MonthNamingStyle = MonthNamingStyleEng;
					formatterEng.DayNumberingStyle = DayNumberingStyleEng;
					formatterEng.HourDesignation = HourDesignationEng;
					formatterEng.NoDateStyle = NoDateStyleEng;
					formatterEng.ShowDayOfWeek = ShowDayOfWeekEng;
					formatterEng.ShowArticleWithDayOfWeek = ShowArticleWithDayOfWeekEng;
					formatterEng.DayOfWeekNamingStyle = DayOfWeekNamingStyleEng;
					formatterEng.FirstLetterCase = FirstLetterCaseEng;
					break;
				case DateTimeFormatterDeu formatterDeu:
					formatterDeu.EraDesignation = EraDesignationDeu;
					formatterDeu.EraDesignatorWhitespace = EraDesignatorWhitespaceDeu;
					formatterDeu.EraDesignatorLimit = EraDesignatorLimitDeu;
					formatterDeu.AbbreviateDecagigennium = AbbreviateDecagigenniumDeu;
					formatterDeu.AbbreviateGigennium = AbbreviateGigenniumDeu;
					formatterDeu.AbbreviateHectomegennium = AbbreviateHectomegenniumDeu;
					formatterDeu.AbbreviateDecamegennium = AbbreviateDecamegenniumDeu;
					formatterDeu.AbbreviateMegennium = AbbreviateMegenniumDeu;
					formatterDeu.AbbreviateHectomillennium = AbbreviateHectomillenniumDeu;
					formatterDeu.AbbreviateDecamillennium = AbbreviateDecamillenniumDeu;
					formatterDeu.AbbreviateMillennium = AbbreviateMillenniumDeu;
					formatterDeu.AbbreviateCentury = AbbreviateCenturyDeu;
					formatterDeu.AbbreviateDecade = AbbreviateDecadeDeu;
					formatterDeu.MonthNamingStyle = MonthNamingStyleDeu;
					formatterDeu.NoDateStyle = NoDateStyleDeu;
					formatterDeu.ShowDayOfWeek = ShowDayOfWeekDeu;
					formatterDeu.ShowArticleWithDayOfWeek = ShowArticleWithDayOfWeekDeu;
					formatterDeu.DayOfWeekNamingStyle = DayOfWeekNamingStyleDeu;
					formatterDeu.FirstLetterCase = FirstLetterCaseDeu;
					break;
				default:
					throw new NotImplementedException("Missing implementation for specific DateTimeFormatter subtype.");
			}
		}
	}
}
