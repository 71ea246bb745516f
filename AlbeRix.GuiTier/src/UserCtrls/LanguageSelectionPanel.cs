/*
 * A user control for choosing a language: English, German, or any other neutral .NET culture
 * picked from a drop-down list. The Language property and the controls are kept in step both ways.
 * Setting the property updates the radio buttons and list, and a change in the controls writes the
 * property back. The setter only acts when the value differs, so the round trip stops once both
 * sides agree. Each real change raises LanguageChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using SellaTo.Utils;

namespace AlbeRix.GuiTier.UserCtrls
{
    [DefaultEvent("LanguageChanged")]
    public partial class LanguageSelectionPanel : UserControl 
    {
        private Language language;

        public LanguageSelectionPanel()
        {
            InitializeComponent();

            // Each pair holds a three-letter ISO code as Key and the culture's display name as
            // Value.
            List<KeyValuePair<string, string>> langList = new List<KeyValuePair<string, string>>();
            foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                // This leaves out the invariant culture ("IVL") and any culture whose code equals
                // the English or German tag, since those have their own buttons.
                if (ci.ThreeLetterISOLanguageName != "IVL"
                    && ci.ThreeLetterISOLanguageName != Language.English.IetfLanguageTag
                    && ci.ThreeLetterISOLanguageName != Language.German.IetfLanguageTag)
                {
                    KeyValuePair<string, string> pair = new KeyValuePair<string, string>(ci.ThreeLetterISOLanguageName, ci.DisplayName);
                    langList.Add(pair);
                }
            }

            // The list is sorted by display name, so users see it alphabetically rather than in
            // culture enumeration order.
            langList.Sort((KeyValuePair<string, string> firstPair, KeyValuePair<string, string> nextPair) => firstPair.Value.CompareTo(nextPair.Value));

            // With Key as ValueMember, SelectedValue yields the three-letter code that
            // UpdateLanguageFromCtrls passes to new Language.
            langOtherComboBox.DisplayMember = "Value";
            langOtherComboBox.ValueMember = "Key";
            langOtherComboBox.DataSource = langList;
        }

        [Browsable(false)]
        public Language Language
        {
            get
            {
                return language;
            }

            set
            {
                if (this.Language != value)
                {
                    language = value;
                    this.UpdateLanguageCtrls();
                    this.OnLanguageChanged();
                }
            }
        }

        private void UpdateLanguageFromCtrls()
        {
            if (langEngRadioButton.Checked)
            {
                this.Language = Language.English;
            }
            else if (langDeuRadioButton.Checked)
            {
                this.Language = Language.German;
            }
            else
            {
                this.Language = new Language((string)langOtherComboBox.SelectedValue);
            }
        }

        private void UpdateLanguageCtrls()
        {
            if (language == Language.English)
            {
                langEngRadioButton.Checked = true;
            }
            else if (language == Language.German)
            {
                langDeuRadioButton.Checked = true;
            }
            else
            {
                // The tag must match a Key in the bound list for the entry to be selected.
                langOtherComboBox.SelectedValue = language.IetfLanguageTag;
                langOtherRadioButton.Checked = true;
            }

            // A button that was checked already raises no CheckedChanged, so the list is set here too.
            langOtherComboBox.Enabled = langOtherRadioButton.Checked;
        }

        /// <summary>
        /// All three radio buttons share this handler. The list is only enabled while "other:" is
        /// checked.
        /// </summary>
        private void langRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            langOtherComboBox.Enabled = langOtherRadioButton.Checked;
            UpdateLanguageFromCtrls();
        }

        private void langOtherComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLanguageFromCtrls();
        }

        protected virtual void OnLanguageChanged()
        {
            if (LanguageChanged != null)
            {
                LanguageChanged(this, EventArgs.Empty);
            }
        }

        #region public events
        /// <summary>
        /// These attributes, with DefaultEvent on the class, show the event in the designer's
        /// property grid.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occures when the value of the Language property changes.")]
        [Browsable(true)]
        public event EventHandler LanguageChanged;
        #endregion
    }
}
