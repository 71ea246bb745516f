/*
 * Lets the user pick a language with an English radio button, a German radio button, or an 'other'
 * radio button paired with a combo box of neutral cultures. SelectedLanguage and the controls stay
 * in step both ways: input reaches the setter through the handlers and UpdateLanguageFromCtrls,
 * and the setter pushes values back out through UpdateLanguageCtrls and then raises
 * SelectedLanguageChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using SellaTo.Utils;

namespace AlraVia.GuiTier.Common
{

    /// <summary>
    /// Represents a panel that enables the user to select a communication language. 
    /// </summary>
    public partial class LanguageSelectionPanel : UserControl
    {
        private Language selectedLanguage;


        public LanguageSelectionPanel()
        {
            this.InitializeComponent();

            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();

            foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                // Skips the invariant culture, and any culture whose three-letter name equals the
                // English or German tag, since those two have their own radio buttons.
                if (ci.ThreeLetterISOLanguageName == "IVL")
                    continue;

                if ( ci.ThreeLetterISOLanguageName == SellaTo.Utils.Language.English.IetfLanguageTag )
                    continue;

                if (ci.ThreeLetterISOLanguageName == SellaTo.Utils.Language.German.IetfLanguageTag)
                    continue;

                KeyValuePair<string,string> kvp = new KeyValuePair<string, string>(ci.ThreeLetterISOLanguageName, ci.DisplayName);
                list.Add(kvp);
            }

            // Orders the entries alphabetically by display name.
            list.Sort( (firstPair,nextPair) => firstPair.Value.CompareTo(nextPair.Value) );

            if (list.Count > 0)
            {
                foreach (var kvp in list)
                    this.langOtherComboBox.Items.Add(kvp);
                // Selecting index 0 fires SelectionChanged, which already runs
                // UpdateLanguageFromCtrls; with an empty list nothing is added or selected.
                this.langOtherComboBox.SelectedIndex = 0;
            }

            this.UpdateLanguageCtrls();
        }


        [Browsable(false)]
        public Language SelectedLanguage
        {
            get { return this.selectedLanguage; }
            set
            {
                // An equal value raises no event, which also ends the round trip when
                // UpdateLanguageCtrls changes a control and its handler writes the same value back
                // here.
                if (this.SelectedLanguage != value)
                {
                    this.selectedLanguage = value;
                    this.UpdateLanguageCtrls();
                    this.OnSelectedLanguageChanged();
                }
            }
        }


        #region Control events

        private void langRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Checked can fire while InitializeComponent is still applying the markup, before the
            // other named controls are ready.
            if (!this.IsInitialized)
                return;

            this.langOtherComboBox.IsEnabled = (this.langOtherRadioButton.IsChecked == true);
            this.UpdateLanguageFromCtrls();
        }


        private void langOtherComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateLanguageFromCtrls();
        }

        #endregion


        private void UpdateLanguageFromCtrls()
        {
            if (this.langEngRadioButton.IsChecked == true)
                this.SelectedLanguage = SellaTo.Utils.Language.English;
            else if (this.langDeuRadioButton.IsChecked == true)
                this.SelectedLanguage = SellaTo.Utils.Language.German;
            else
                this.SelectedLanguage = new Language((string)this.langOtherComboBox.SelectedValue);
        }


        private void UpdateLanguageCtrls()
        {
            if (this.selectedLanguage == SellaTo.Utils.Language.English)
                this.langEngRadioButton.IsChecked = true;
            else if ( this.selectedLanguage == SellaTo.Utils.Language.German )
                this.langDeuRadioButton.IsChecked = true;
            else
            {
                // The combo is set before the radio button because checking the button runs
                // UpdateLanguageFromCtrls, which reads the combo; the other order would write the
                // old entry back.
                this.langOtherComboBox.SelectedValue = this.selectedLanguage.IetfLanguageTag;
                this.langOtherRadioButton.IsChecked = true;
            }

            this.langOtherComboBox.IsEnabled = (this.langOtherRadioButton.IsChecked == true);
        }


        #region Type events 

        protected virtual void OnSelectedLanguageChanged()
        {
            this.SelectedLanguageChanged?.Invoke(this, EventArgs.Empty);
        }
        
        [Description("Occures when the value of the SelectedLanguage property changes.")]
        [Category("Property Changed")]
        [Browsable(true)]
        public event EventHandler SelectedLanguageChanged;

        #endregion

    }

}
