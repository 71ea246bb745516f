/*
 * Maps a DisplayAndEditorConfigs value onto a WPF panel and back again. The panel has a help check
 * box, a language selector and three radio buttons for the date-time format source. The Settings
 * setter pushes each field into its control. The getter reads the controls' current state and
 * builds a new configs object, so between the two calls the UI itself holds the working values.
 */
using SellaTo.Settings;
using SellaTo.Utils;
using System.Windows.Controls;
using Engine = SellaTo.Engine;

namespace AlraVia.GuiTier.Settings
{
    /// <summary>
    /// UI to set settings related to display and editor.
    /// </summary>
    public partial class DisplayAndEditorSettingsUserCtrl : UserControl
    {
        #region Constructors and Initializers

        // C'tor
        public DisplayAndEditorSettingsUserCtrl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets or sets the <see cref="DisplayAndEditorConfigs"/>
        /// settings set in the UI.
        /// </summary>
        public DisplayAndEditorConfigs Settings
        {
            get
            {
                // IsChecked is a nullable bool, so comparing with true turns both unchecked and
                // the indeterminate null state into false.
                bool showHelp = (showHelpCheckBox.IsChecked == true);
                Language appDefaultLanguage = languageSelectionPanel.SelectedLanguage;
                Engine.OptionSource displayDateTimeFormatSource;
                // The buttons are tested in the order Application, Knowledgebase, Event, so the
                // first checked one decides. If none is checked the getter throws rather than
                // falling back to a default.
                if (displayDateTimeFormatApplicationRadioBtn.IsChecked == true)
                {
                    displayDateTimeFormatSource = Engine.OptionSource.Application;
                }
                else if (displayDateTimeFormatKnowledgebaseRadioBtn.IsChecked == true)
                {
                    displayDateTimeFormatSource = Engine.OptionSource.Knowledgebase;
                }
                else if (displayDateTimeFormatEventRadioBtn.IsChecked == true)
                {
                    displayDateTimeFormatSource = Engine.OptionSource.Event;
                }
                else
                {
                    throw new System.NotImplementedException("Missing code for displayDateTimeFormatSource.");
                }
                // A fresh object is built on every read, so later edits in the UI do not reach an
                // instance already returned.
                return new DisplayAndEditorConfigs(
                    showHelp, appDefaultLanguage, displayDateTimeFormatSource);
            }
            set
            {
                showHelpCheckBox.IsChecked = value.ShowHelp;
                languageSelectionPanel.SelectedLanguage = value.AppDefaultLanguage;

                // Only the matching button is set to true; the other two are not touched here. An
                // enum value outside the three handled cases throws after the help check box and
                // the language have already been updated.
                switch (value.DisplayDateTimeFormatSource)
                {
                    case Engine.OptionSource.Application:
                        displayDateTimeFormatApplicationRadioBtn.IsChecked = true;
                        break;
                    case Engine.OptionSource.Knowledgebase:
                        displayDateTimeFormatKnowledgebaseRadioBtn.IsChecked = true;
                        break;
                    case Engine.OptionSource.Event:
                        displayDateTimeFormatEventRadioBtn.IsChecked = true;
                        break;
                    default:
                        throw new System.NotImplementedException(
                            "Missing code for DisplayDateTimeFormatSource.");
                }
            }
        }

        #endregion
    }
}
