/*
 * Shows a WPF settings dialog that moves user preferences between the static UserData store and
 * one user control per settings category. AssignFromUserData fills every control from UserData,
 * and AssignToUserData copies every control's values back, so the two form a round trip around
 * showing the dialog. Window size and the selected page are read from UserData when the window
 * loads and written back when it closes. Pages are chosen through a tree: selecting a tree item
 * selects the matching tab. Restoring the layout selects a tree item, and that handler then
 * selects the tab, so both stay in step.
 */
using System.Windows;
using System.Windows.Controls;

using SellaTo.Settings;

namespace AlraVia.GuiTier.Settings
{
	public partial class SettingsDlg : Window
	{
		#region Creation
		/// <summary>
		/// allowPseudoDecades only decides whether the decade option group box is visible on the
		/// periods-and-timezones page; it does not change any stored setting.
		/// </summary>
		public SettingsDlg(bool allowPseudoDecades)
		{
			InitializeComponent();
			
			// Must come after InitializeComponent, because the named user control exists only once
			// the XAML has been loaded.
			periodsAndTimezonesSettingsUserCtrl.DecadeOptionGroupBoxIsVisible = allowPseudoDecades;
		}
		#endregion

		/// <summary>
		/// Layout is applied on Loaded rather than in the constructor. If LoadSettingsDlgLayout
		/// returns null, RestoreLayout throws ArgumentNullException here.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			RestoreLayout(UserData.LoadSettingsDlgLayout());
		}

		/// <summary>
		/// Saves the layout on every close, whether or not OK was pressed, because DialogResult is
		/// not checked. Closing through okBtn_Click ends up here too.
		/// </summary>
		private void Window_Closed(object sender, System.EventArgs e)
		{
			UserData.SaveSettingsDlgLayout(GetLayoutSettings());
		}

		/// <summary>
		/// Takes a snapshot of the current Width, Height and selected tab index. This is the same
		/// shape RestoreLayout reads back on the next load.
		/// </summary>
		public SettingsDlgSettings GetLayoutSettings()
		{
			return new SettingsDlgSettings(
				width: this.Width,
				height: this.Height,
				settingsTabCtrlSelectedIndex: this.SettingsTabCtrlSelectedIndex
				);
		}

		/// <summary>
		/// Wraps the tab control's SelectedIndex. The setter is private, so outside code can only
		/// read the index; restoring a page goes through the tree in RestoreLayout.
		/// </summary>
		public int SettingsTabCtrlSelectedIndex
		{
			get
			{
				return settingsTabCtrl.SelectedIndex;
			}
			private set
			{
				settingsTabCtrl.SelectedIndex = value;
			}
		}

		/// <summary>
		/// Turns a saved tab index back into a page by comparing it with each tab item's current
		/// position in settingsTabCtrl.Items. The index is positional: if a saved 2 now points at a
		/// different tab after the tab order changes, that tab is the one restored. It selects the
		/// tree item rather than the tab, so TreeView_SelectedItemChanged runs and selects the tab.
		/// The tree and the tab control therefore agree after a restore.
		/// </summary>
		private void RestoreLayout(SettingsDlgSettings settings)
		{
			if (settings == null)
			{
				throw new System.ArgumentNullException(nameof(settings));
			}

			// Width and Height are applied exactly as stored, with no range check against the
			// screen or a minimum size.
			Width = settings.Width;
			Height = settings.Height;

			// The checks stop at the first match, so the order of these blocks matters only if two
			// tab items report the same index.
			if (settings.SettingsTabCtrlSelectedIndex == settingsTabCtrl.Items.IndexOf(displayAndEditorSettingsTabItem))
			{
				displayAndEditorItem.IsSelected = true;
				return;
			}

			if (settings.SettingsTabCtrlSelectedIndex == settingsTabCtrl.Items.IndexOf(dashesSettingsTabItem))
			{
				dashesItem.IsSelected = true;
				return;
			}

			if (settings.SettingsTabCtrlSelectedIndex == settingsTabCtrl.Items.IndexOf(periodsAndTimezonesSettingsTabItem))
			{
				periodsAndTimezonesItem.IsSelected = true;
				return;
			}

			if (settings.SettingsTabCtrlSelectedIndex == settingsTabCtrl.Items.IndexOf(dateFormatEnglishSettingsTabItem))
			{
				dateFormatEnglishItem.IsSelected = true;
				return;
			}

			if (settings.SettingsTabCtrlSelectedIndex == settingsTabCtrl.Items.IndexOf(dateFormatGermanSettingsTabItem))
			{
				dateFormatGermanItem.IsSelected = true;
				return;
			}

			if (settings.SettingsTabCtrlSelectedIndex == settingsTabCtrl.Items.IndexOf(toolsSettingsTabItem))
			{
				toolsItem.IsSelected = true;
				return;
			}

			if (settings.SettingsTabCtrlSelectedIndex == settingsTabCtrl.Items.IndexOf(securityPromptsSettingsTabItem))
			{
				securityPromptsItem.IsSelected = true;
				return;
			}

			if (settings.SettingsTabCtrlSelectedIndex == settingsTabCtrl.Items.IndexOf(updateChecksSettingsTabItem))
			{
				updateChecksItem.IsSelected = true;
				return;
			}

			// Fallback for any index that matches no tab, for example -1 saved when no tab was
			// selected, or a number past the last tab. The display-and-editor page is shown in
			// that case.
			displayAndEditorItem.IsSelected = true;
		}

		/// <summary>
		/// Builds a fresh configuration object per category from the current UserData values and
		/// assigns it to that category's control. Each assignment replaces the control's Settings
		/// as a whole rather than updating single fields. The pseudo-decade flag is passed in here
		/// even when the constructor has hidden its group box.
		/// </summary>
		public void AssignFromUserData()
		{
			displayAndEditorSettingsUserCtrl.Settings = new DisplayAndEditorConfigs(
				showHelp: UserData.ShowHelp,
				appDefaultLanguage: UserData.AppDefaultLanguage,
				displayDateTimeFormatSource: UserData.DisplayDateTimeFormatSource
				);

			dashesSettingsUserCtrl.Settings = new DashesConfigs(
				useVerbatimToPhrase: UserData.UseVerbatimToPhrase,
				dashInDatesCharacter: UserData.DashInDatesCharacter,
				useDashSpacing: UserData.UseDashSpacing,
				specialSpatium: UserData.SpecialSpatium
				);

			periodsAndTimezonesSettingsUserCtrl.Settings = new PeriodsAndTimezonesConfigs(
				allowShortYearPeriod: UserData.AllowShortYearPeriod,
				showTimezone: UserData.ShowTimezone,
				standardUtcOffset: UserData.StandardUtcOffset,
				timezoneStyle: UserData.TimezoneStyle,
				usePseudoDecade: UserData.UsePseudoDecade
				);

			// The English group has a date order field, which the German group lacks. The German
			// group instead has a whitespace option and abbreviation flags for each time span.
			dateFormatEnglishSettingsUserCtrl.Settings = new DateFormatEnglishConfigs(
				noDateStyleEng: UserData.NoDateStyleEng,
				dateOrderEng: UserData.DateOrderEng,
				eraDesignationEng: UserData.EraDesignationEng,
				eraDesignatorLimitEng: UserData.EraDesignatorLimitEng,
				abbreviateCenturyEng: UserData.AbbreviateCenturyEng,
				monthNamingStyleEng: UserData.MonthNamingStyleEng,
				dayNumberingStyleEng: UserData.DayNumberingStyleEng,
				hourDesignationEng: UserData.HourDesignationEng,
				firstLetterCaseEng: UserData.FirstLetterCaseEng,
				showDayOfWeekEng: UserData.ShowDayOfWeekEng,
				showArticleWithDayOfWeekEng: UserData.ShowArticleWithDayOfWeekEng,
				dayOfWeekNamingStyleEng: UserData.DayOfWeekNamingStyleEng
				);

			dateFormatGermanSettingsUserCtrl.Settings = new DateFormatGermanConfigs(
				noDateStyleDeu: UserData.NoDateStyleDeu,
				eraDesignationDeu: UserData.EraDesignationDeu,
				eraDesignatorWhitespaceDeu: UserData.EraDesignatorWhitespaceDeu,
				eraDesignatorLimitDeu: UserData.EraDesignatorLimitDeu,
				abbreviateDecagigenniumDeu: UserData.AbbreviateDecagigenniumDeu,
				abbreviateGigenniumDeu: UserData.AbbreviateGigenniumDeu,
				abbreviateHectomegenniumDeu: UserData.AbbreviateHectomegenniumDeu,
				abbreviateDecamegenniumDeu: UserData.AbbreviateDecamegenniumDeu,
				abbreviateMegenniumDeu: UserData.AbbreviateMegenniumDeu,
				abbreviateHectomillenniumDeu: UserData.AbbreviateHectomillenniumDeu,
				abbreviateDecamillenniumDeu: UserData.AbbreviateDecamillenniumDeu,
				abbreviateMillenniumDeu: UserData.AbbreviateMillenniumDeu,
				abbreviateCenturyDeu: UserData.AbbreviateCenturyDeu,
				abbreviateDecadeDeu: UserData.AbbreviateDecadeDeu,
				monthNamingStyleDeu: UserData.MonthNamingStyleDeu,
				firstLetterCaseDeu: UserData.FirstLetterCaseDeu,
				showDayOfWeekDeu: UserData.ShowDayOfWeekDeu,
				showArticleWithDayOfWeekDeu: UserData.ShowArticleWithDayOfWeekDeu,
				dayOfWeekNamingStyleDeu: UserData.DayOfWeekNamingStyleDeu
				);

			toolsSettingsUserCtrl.Settings = new ToolsConfigs(
				htmlEditorPath: UserData.HtmlEditorPath,
				lualatexPath: UserData.LualatexPath
				);

			securityPromptsSettingsUserCtrl.Settings = new SecurityPromptsConfigs(
				securityPromptDeleteEventAlways: UserData.SecurityPromptDeleteEventAlways,
				securityPromptDeleteEventWhenInSelection: UserData.SecurityPromptDeleteEventWhenInSelection,
				securityPromptDeleteEventWhenTagged: UserData.SecurityPromptDeleteEventWhenTagged,
				securityPromptDeleteEventWhenGuidAttached: UserData.SecurityPromptDeleteEventWhenGuidAttached,
				securityPromptRemoveTagFromEvent: UserData.SecurityPromptRemoveTagFromEvent,
				securityPromptRemoveGuidFromEvent: UserData.SecurityPromptRemoveGuidFromEvent,
				securityPromptDeleteSelectionAlways: UserData.SecurityPromptDeleteSelectionAlways,
				securityPromptDeleteSelectionWhenNotEmpty: UserData.SecurityPromptDeleteSelectionWhenNotEmpty,
				securityPromptRemoveEventFromSelection: UserData.SecurityPromptRemoveEventFromSelection,
				securityPromptDeleteChronologyAlways: UserData.SecurityPromptDeleteChronologyAlways,
				securityPromptDeleteChronologyWhenNotEmpty: UserData.SecurityPromptDeleteChronologyWhenNotEmpty,
				securityPromptRemoveColumnFromChronology: UserData.SecurityPromptRemoveColumnFromChronology
				);

			updateChecksSettingsUserCtrl.Settings = new UpdateChecksConfigs(
				updateChecksFrequency: UserData.UpdateChecksFrequency
				);
		}

		/// <summary>
		/// Writes every value from each control's current Settings back into UserData, one property
		/// at a time. The code expects this to be called after AssignFromUserData, so that each
		/// control's Settings holds an object. Nothing here checks DialogResult, so any decision to
		/// keep or drop the changes sits with the caller.
		/// </summary>
		public void AssignToUserData()
		{
			UserData.ShowHelp = displayAndEditorSettingsUserCtrl.Settings.ShowHelp;
			UserData.AppDefaultLanguage = displayAndEditorSettingsUserCtrl.Settings.AppDefaultLanguage;
			UserData.DisplayDateTimeFormatSource = displayAndEditorSettingsUserCtrl.Settings.DisplayDateTimeFormatSource;
			UserData.UseVerbatimToPhrase = dashesSettingsUserCtrl.Settings.UseVerbatimToPhrase;
			UserData.DashInDatesCharacter = dashesSettingsUserCtrl.Settings.DashInDatesCharacter;
			UserData.UseDashSpacing = dashesSettingsUserCtrl.Settings.UseDashSpacing;
			UserData.SpecialSpatium = dashesSettingsUserCtrl.Settings.SpecialSpatium;
			UserData.AllowShortYearPeriod = periodsAndTimezonesSettingsUserCtrl.Settings.AllowShortYearPeriod;
			UserData.ShowTimezone = periodsAndTimezonesSettingsUserCtrl.Settings.ShowTimezone;
			UserData.StandardUtcOffset = periodsAndTimezonesSettingsUserCtrl.Settings.StandardUtcOffset;
			UserData.TimezoneStyle = periodsAndTimezonesSettingsUserCtrl.Settings.TimezoneStyle;
			UserData.UsePseudoDecade = periodsAndTimezonesSettingsUserCtrl.Settings.UsePseudoDecade;
			// NoDateStyleEng is written later in this block than its position in the constructor
			// call above. That makes no difference to the value it receives.
			UserData.DateOrderEng = dateFormatEnglishSettingsUserCtrl.Settings.DateOrderEng;
			UserData.EraDesignationEng = dateFormatEnglishSettingsUserCtrl.Settings.EraDesignationEng;
			UserData.EraDesignatorLimitEng = dateFormatEnglishSettingsUserCtrl.Settings.EraDesignatorLimitEng;
			UserData.AbbreviateCenturyEng = dateFormatEnglishSettingsUserCtrl.Settings.AbbreviateCenturyEng;
			UserData.MonthNamingStyleEng = dateFormatEnglishSettingsUserCtrl.Settings.MonthNamingStyleEng;
			UserData.DayNumberingStyleEng = dateFormatEnglishSettingsUserCtrl.Settings.DayNumberingStyleEng;
			UserData.HourDesignationEng = dateFormatEnglishSettingsUserCtrl.Settings.HourDesignationEng;
			UserData.NoDateStyleEng = dateFormatEnglishSettingsUserCtrl.Settings.NoDateStyleEng;
			UserData.FirstLetterCaseEng = dateFormatEnglishSettingsUserCtrl.Settings.FirstLetterCaseEng;
			UserData.ShowDayOfWeekEng = dateFormatEnglishSettingsUserCtrl.Settings.ShowDayOfWeekEng;
			UserData.ShowArticleWithDayOfWeekEng = dateFormatEnglishSettingsUserCtrl.Settings.ShowArticleWithDayOfWeekEng;
			UserData.DayOfWeekNamingStyleEng = dateFormatEnglishSettingsUserCtrl.Settings.DayOfWeekNamingStyleEng;
			UserData.NoDateStyleDeu = dateFormatGermanSettingsUserCtrl.Settings.NoDateStyleDeu;
			UserData.EraDesignationDeu = dateFormatGermanSettingsUserCtrl.Settings.EraDesignationDeu;
			UserData.EraDesignatorWhitespaceDeu = dateFormatGermanSettingsUserCtrl.Settings.EraDesignatorWhitespaceDeu;
			UserData.EraDesignatorLimitDeu = dateFormatGermanSettingsUserCtrl.Settings.EraDesignatorLimitDeu;
			UserData.AbbreviateDecagigenniumDeu = dateFormatGermanSettingsUserCtrl.Settings.AbbreviateDecagigenniumDeu;
			UserData.AbbreviateGigenniumDeu = dateFormatGermanSettingsUserCtrl.Settings.AbbreviateGigenniumDeu;
			UserData.AbbreviateHectomegenniumDeu = dateFormatGermanSettingsUserCtrl.Settings.AbbreviateHectomegenniumDeu;
			UserData.AbbreviateDecamegenniumDeu = dateFormatGermanSettingsUserCtrl.Settings.AbbreviateDecamegenniumDeu;
			UserData.AbbreviateMegenniumDeu = dateFormatGermanSettingsUserCtrl.Settings.AbbreviateMegenniumDeu;
			UserData.AbbreviateHectomillenniumDeu = dateFormatGermanSettingsUserCtrl.Settings.AbbreviateHectomillenniumDeu;
			UserData.AbbreviateDecamillenniumDeu = dateFormatGermanSettingsUserCtrl.Settings.AbbreviateDecamillenniumDeu;
			UserData.AbbreviateMillenniumDeu = dateFormatGermanSettingsUserCtrl.Settings.AbbreviateMillenniumDeu;
			UserData.AbbreviateCenturyDeu = dateFormatGermanSettingsUserCtrl.Settings.AbbreviateCenturyDeu;
			UserData.AbbreviateDecadeDeu = dateFormatGermanSettingsUserCtrl.Settings.AbbreviateDecadeDeu;
			UserData.MonthNamingStyleDeu = dateFormatGermanSettingsUserCtrl.Settings.MonthNamingStyleDeu;
			UserData.FirstLetterCaseDeu = dateFormatGermanSettingsUserCtrl.Settings.FirstLetterCaseDeu;
			UserData.ShowDayOfWeekDeu = dateFormatGermanSettingsUserCtrl.Settings.ShowDayOfWeekDeu;
			UserData.ShowArticleWithDayOfWeekDeu = dateFormatGermanSettingsUserCtrl.Settings.ShowArticleWithDayOfWeekDeu;
			UserData.DayOfWeekNamingStyleDeu = dateFormatGermanSettingsUserCtrl.Settings.DayOfWeekNamingStyleDeu;
			// Both tool paths are copied as they are, with no check that the files exist.
			UserData.HtmlEditorPath = toolsSettingsUserCtrl.Settings.HtmlEditorPath;
			UserData.LualatexPath = toolsSettingsUserCtrl.Settings.LualatexPath;
			UserData.SecurityPromptDeleteEventAlways = securityPromptsSettingsUserCtrl.Settings.SecurityPromptDeleteEventAlways;
			UserData.SecurityPromptDeleteEventWhenInSelection = securityPromptsSettingsUserCtrl.Settings.SecurityPromptDeleteEventWhenInSelection;
			UserData.SecurityPromptDeleteEventWhenTagged = securityPromptsSettingsUserCtrl.Settings.SecurityPromptDeleteEventWhenTagged;
			UserData.SecurityPromptDeleteEventWhenGuidAttached = securityPromptsSettingsUserCtrl.Settings.SecurityPromptDeleteEventWhenGuidAttached;
			UserData.SecurityPromptRemoveTagFromEvent = securityPromptsSettingsUserCtrl.Settings.SecurityPromptRemoveTagFromEvent;
			UserData.SecurityPromptRemoveGuidFromEvent = securityPromptsSettingsUserCtrl.Settings.SecurityPromptRemoveGuidFromEvent;
			UserData.SecurityPromptDeleteSelectionAlways = securityPromptsSettingsUserCtrl.Settings.SecurityPromptDeleteSelectionAlways;
			UserData.SecurityPromptDeleteSelectionWhenNotEmpty = securityPromptsSettingsUserCtrl.Settings.SecurityPromptDeleteSelectionWhenNotEmpty;
			UserData.SecurityPromptRemoveEventFromSelection = securityPromptsSettingsUserCtrl.Settings.SecurityPromptRemoveEventFromSelection;
			UserData.SecurityPromptDeleteChronologyAlways = securityPromptsSettingsUserCtrl.Settings.SecurityPromptDeleteChronologyAlways;
			UserData.SecurityPromptDeleteChronologyWhenNotEmpty = securityPromptsSettingsUserCtrl.Settings.SecurityPromptDeleteChronologyWhenNotEmpty;
			UserData.SecurityPromptRemoveColumnFromChronology = securityPromptsSettingsUserCtrl.Settings.SecurityPromptRemoveColumnFromChronology;
			UserData.UpdateChecksFrequency = updateChecksSettingsUserCtrl.Settings.UpdateChecksFrequency;
		}

		/// <summary>
		/// Setting DialogResult to true on a dialog shown with ShowDialog closes the window and
		/// makes ShowDialog return true. Window_Closed then saves the layout.
		/// </summary>
		private void okBtn_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
		}

		/// <summary>
		/// Maps the newly selected tree item to its tab by assigning the TabItem itself to
		/// SelectedValue. Each branch returns after its match, so only one tab is chosen per
		/// selection change.
		/// </summary>
		private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (e.NewValue == displayAndEditorItem)
			{
				settingsTabCtrl.SelectedValue = displayAndEditorSettingsTabItem;
				return;
			}

			if (e.NewValue == dashesItem)
			{
				settingsTabCtrl.SelectedValue = dashesSettingsTabItem;
				return;
			}

			if (e.NewValue == periodsAndTimezonesItem)
			{
				settingsTabCtrl.SelectedValue = periodsAndTimezonesSettingsTabItem;
				return;
			}

			// dateFormatsItem has no tab of its own and opens the English date-format page.
			// RestoreLayout never selects dateFormatsItem, so after a reload that page comes back
			// under dateFormatEnglishItem.
			if (e.NewValue == dateFormatsItem
				|| e.NewValue == dateFormatEnglishItem)
			{
				settingsTabCtrl.SelectedValue = dateFormatEnglishSettingsTabItem;
				return;
			}

			if (e.NewValue == dateFormatGermanItem)
			{
				settingsTabCtrl.SelectedValue = dateFormatGermanSettingsTabItem;
				return;
			}

			if (e.NewValue == toolsItem)
			{
				settingsTabCtrl.SelectedValue = toolsSettingsTabItem;
				return;
			}

			if (e.NewValue == securityPromptsItem)
			{
				settingsTabCtrl.SelectedValue = securityPromptsSettingsTabItem;
				return;
			}

			// A selection that matches none of the items leaves the current tab unchanged. This
			// covers a null NewValue when the tree selection is cleared.
			if (e.NewValue == updateChecksItem)
			{
				settingsTabCtrl.SelectedValue = updateChecksSettingsTabItem;
				return;
			}
		}
	}
}
