/*
 * Shows a DateFormatGermanConfigs value in WPF radio buttons, check boxes and one numeric text
 * box, and rebuilds a new configs object from those controls. The Settings setter copies each
 * field into the matching control, and the getter reads the controls back in the same group order
 * and passes the results to the configs constructor. The era designator limit is stored as one
 * int: 0 means always, a negative value means never and a positive value is a threshold typed into
 * the text box. The text box event handlers keep that box limited to positive digit strings, and
 * the Checked handler enables it only while the numeric option is selected. The getter needs
 * exactly one checked button in each radio group, so the setter or the XAML must have selected one
 * before Settings is read.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using SellaTo.Settings;
using SellaTo.Utils.Formatters.Deu;
using SellaTo.Utils.Formatters.Deu.Calendar;

namespace AlraVia.GuiTier.Settings
{
  /// <summary>
  /// Interaktionslogik für DateFormatGermanSettingsUserCtrl.xaml
  /// </summary>
  public partial class DateFormatGermanSettingsUserCtrl : UserControl
  {
    /// <summary>
    /// Matches one or more characters outside ASCII 0–9, so IsOnlyNumbers is true only when nothing
    /// matches. An empty string therefore counts as digits only, and non-ASCII digits are treated
    /// as non-digits and rejected.
    /// </summary>
    private static readonly Regex OnlyNumbersRegex = new Regex("[^0-9]+");

    /// <summary>
    /// Spezialisierter, parameterloser Konstruktor mit Initialisierung der GUI-Bestandteile.
    /// </summary>
    public DateFormatGermanSettingsUserCtrl()
    {
      // Builds the named controls from XAML. Settings must not be read or assigned before this has
      // run.
      InitializeComponent();
    }

    /// <summary>
    /// Verwaltet die Konfigurationen zur Anzeige des deutschen Datumsformats.
    /// </summary>
    public DateFormatGermanConfigs Settings
    {
      // Each group is read as an if/else chain, so the first checked button in the listed order
      // wins. IsChecked is a nullable bool, so comparing with true treats both false and null as
      // unchecked.
      get
      {
        {
          NoDateStyleDeu noDateStyleDeu;

          if (noDateStyleDeuBlankRadioBtn.IsChecked == true)
          {
            noDateStyleDeu = NoDateStyleDeu.Blank;
          }
          else if (noDateStyleDeuAbbreviatedRadioBtn.IsChecked == true)
          {
            noDateStyleDeu = NoDateStyleDeu.Abbreviated;
          }
          else if (noDateStyleDeuVerbatimRadioBtn.IsChecked == true)
          {
            noDateStyleDeu = NoDateStyleDeu.Verbatim;
          }
          else
          {
            // Reached only when no button in the group is checked. The getter then fails as a
            // whole instead of returning a partly filled configs object.
            throw new NotImplementedException("Missing code for noDateStyleDeu.");
          }

          EraDesignationSystemDeu eraDesignationSystemDeu;
          if (eraDesignationDeuSacralRadioBtn.IsChecked == true)
          {
            eraDesignationSystemDeu = EraDesignationSystemDeu.Sacral;
          }
          else if (eraDesignationDeuProfaneUZRadioBtn.IsChecked == true)
          {
            eraDesignationSystemDeu = EraDesignationSystemDeu.ProfaneUZ;
          }
          else if (eraDesignationDeuProfaneDZRadioBtn.IsChecked == true)
          {
            eraDesignationSystemDeu = EraDesignationSystemDeu.ProfaneDZ;
          }
          else
          {
            throw new NotImplementedException("Missing code for eraDesignationDeu.");
          }

          EraDesignatorWhitespaceDeu eraDesignatorWhitespaceDeu;
          if (eraDesignatorWhitespaceDeuNoneRadioBtn.IsChecked == true)
          {
            eraDesignatorWhitespaceDeu = EraDesignatorWhitespaceDeu.None;
          }
          else if (eraDesignatorWhitespaceDeuSpaceRadioBtn.IsChecked == true)
          {
            eraDesignatorWhitespaceDeu = EraDesignatorWhitespaceDeu.Space;
          }
          else if (eraDesignatorWhitespaceDeuNoBreakSpaceRadioBtn.IsChecked == true)
          {
            eraDesignatorWhitespaceDeu = EraDesignatorWhitespaceDeu.NoBreakSpace;
          }
          else if (eraDesignatorWhitespaceDeuNarrowNoBreakSpaceRadioBtn.IsChecked == true)
          {
            eraDesignatorWhitespaceDeu = EraDesignatorWhitespaceDeu.NarrowNoBreakSpace;
          }
          else
          {
            throw new NotImplementedException("Missing code for eraDesignatorWhitespaceDeu.");
          }

          // Encodes the three limit options in one int, matching the setter's decoding: Always
          // becomes 0, Never becomes -1 and Numeric becomes the positive number from the text box.
          int eraDesignatorLimitDeu;
          if (eraDesignatorLimitDeuAlwaysRadioButton.IsChecked == true)
          {
            eraDesignatorLimitDeu = 0;
          }
          else if (eraDesignatorLimitDeuNeverRadioButton.IsChecked == true)
          {
            eraDesignatorLimitDeu = -1;
          }
          else if (eraDesignatorLimitDeuNumericRadioButton.IsChecked == true)
          {
            // TryParse leaves 0 in the variable when the text is empty or too large for an int.
            // For example, "" or "99999999999" yields 0, while "12" yields 12.
            int.TryParse(eraDesignatorLimitDeuNumericTextBox.Text, out eraDesignatorLimitDeu);
            if (eraDesignatorLimitDeu <= 0)
            {
              // Any result that is not positive falls back to the default limit. This keeps the
              // numeric option from producing 0 or -1, which would be read back as Always or
              // Never.
              eraDesignatorLimitDeu = DateFormatGermanConfigs.Default.EraDesignatorLimitDeu;
            }
          }
          else
          {
            throw new NotImplementedException("Missing code for eraDesignatorLimitDeu.");
          }

          // The check boxes map one to one onto constructor flags. A three-state null counts as
          // false.
          bool abbreviateDecagigenniumDeu = abbreviateDecagigenniumDeuCheckBox.IsChecked == true;
          bool abbreviateGigenniumDeu = abbreviateGigenniumDeuCheckBox.IsChecked == true;
          bool abbreviateHectomegenniumDeu = abbreviateHectomegenniumDeuCheckBox.IsChecked == true;
          bool abbreviateDecamegenniumDeu = abbreviateDecamegenniumDeuCheckBox.IsChecked == true;
          bool abbreviateMegenniumDeu = abbreviateMegenniumDeuCheckBox.IsChecked == true;
          bool abbreviateHectomillenniumDeu = abbreviateHectomillenniumDeuCheckBox.IsChecked == true;
          bool abbreviateDecamillenniumDeu = abbreviateDecamillenniumDeuCheckBox.IsChecked == true;
          bool abbreviateMillenniumDeu = abbreviateMillenniumDeuCheckBox.IsChecked == true;
          bool abbreviateCenturyDeu = abbreviateCenturyDeuCheckBox.IsChecked == true;
          bool abbreviateDecadeDeu = abbreviateDecadeDeuCheckBox.IsChecked == true;


          MonthNamingStyleDeu monthNamingStyleDeu;
          if (monthNamingStyleDeuUnabbreviatedRadioBtn.IsChecked == true)
          {
            monthNamingStyleDeu = MonthNamingStyleDeu.Unabbreviated;
          }
          else if (monthNamingStyleDeuAbbreviatedPlainRadioBtn.IsChecked == true)
          {
            monthNamingStyleDeu = MonthNamingStyleDeu.AbbreviatedPlain;
          }
          else if (monthNamingStyleDeuAbbreviatedPeriodRadioBtn.IsChecked == true)
          {
            monthNamingStyleDeu = MonthNamingStyleDeu.AbbreviatedPeriod;
          }
          else if (monthNamingStyleDeuAbbreviatedUppercaseRadioBtn.IsChecked == true)
          {
            monthNamingStyleDeu = MonthNamingStyleDeu.AbbreviatedUppercase;
          }
          else
          {
            throw new NotImplementedException("Missing code for monthNamingStyleDeu.");
          }

          CasingStyleDeu firstLetterCaseDeu;
          if (titlecaseDeuUppercaseRadioBtn.IsChecked == true)
          {
            firstLetterCaseDeu = CasingStyleDeu.Uppercase;
          }
          else if (titlecaseDeuLowercaseRadioBtn.IsChecked == true)
          {
            firstLetterCaseDeu = CasingStyleDeu.Lowercase;
          }
          else
          {
            throw new NotImplementedException("Missing code for firstLetterCaseDeu.");
          }

          // The day-of-week flag and the article flag are read independently. Nothing here ties
          // the article option to the day of the week being shown.
          bool showDayOfWeekDeu = showDayOfWeekDeuCheckBox.IsChecked == true;
          bool showArticleWithDayOfWeekDeu = showArticleWithDayOfWeekDeuCheckBox.IsChecked == true;

          DayOfWeekNamingStyleDeu dayOfWeekNamingStyleDeu;
          if (dayOfWeekNamingStyleDeuUnabbreviatedRadioBtn.IsChecked == true)
          {
            dayOfWeekNamingStyleDeu = DayOfWeekNamingStyleDeu.Unabbreviated;
          }
          else if (dayOfWeekNamingStyleDeuAbbreviatedPlainRadioBtn.IsChecked == true)
          {
            dayOfWeekNamingStyleDeu = DayOfWeekNamingStyleDeu.AbbreviatedPlain;
          }
          else if (dayOfWeekNamingStyleDeuAbbreviatedPeriodRadioBtn.IsChecked == true)
          {
            dayOfWeekNamingStyleDeu = DayOfWeekNamingStyleDeu.AbbreviatedPeriod;
          }
          else if (dayOfWeekNamingStyleDeuAbbreviatedUppercaseRadioBtn.IsChecked == true)
          {
            dayOfWeekNamingStyleDeu = DayOfWeekNamingStyleDeu.AbbreviatedUppercase;
          }
          else
          {
            throw new NotImplementedException("Missing code for dayOfWeekNamingStyleDeu.");
          }

          // Arguments are positional and many adjacent ones are bools, so swapping two of them
          // still compiles. The order must follow the DateFormatGermanConfigs constructor exactly.
          return new DateFormatGermanConfigs(noDateStyleDeu, eraDesignationSystemDeu,
              eraDesignatorWhitespaceDeu, eraDesignatorLimitDeu,
              abbreviateDecagigenniumDeu, abbreviateGigenniumDeu, abbreviateHectomegenniumDeu,
              abbreviateDecamegenniumDeu, abbreviateMegenniumDeu, abbreviateHectomillenniumDeu,
              abbreviateDecamillenniumDeu, abbreviateMillenniumDeu, abbreviateCenturyDeu, abbreviateDecadeDeu,
              monthNamingStyleDeu, firstLetterCaseDeu,
              showDayOfWeekDeu, showArticleWithDayOfWeekDeu, dayOfWeekNamingStyleDeu);
        }
      }
      // Only ever sets IsChecked to true on one button per group. Clearing the sibling buttons is
      // left to WPF's radio button grouping, and the getter's first-match order depends on it.
      set
      {
        // An enum value outside the listed cases throws. Any groups earlier in the setter have
        // already been updated by then, so the controls are left partly changed.
        switch (value.NoDateStyleDeu)
        {
          case NoDateStyleDeu.Blank:
            noDateStyleDeuBlankRadioBtn.IsChecked = true;
            break;
          case NoDateStyleDeu.Abbreviated:
            noDateStyleDeuAbbreviatedRadioBtn.IsChecked = true;
            break;
          case NoDateStyleDeu.Verbatim:
            noDateStyleDeuVerbatimRadioBtn.IsChecked = true;
            break;
          default:
            throw new NotImplementedException("Missing code for NoDateStyleDeu.");
        }

        switch (value.EraDesignationDeu)
        {
          case EraDesignationSystemDeu.Sacral:
            eraDesignationDeuSacralRadioBtn.IsChecked = true;
            break;
          case EraDesignationSystemDeu.ProfaneUZ:
            eraDesignationDeuProfaneUZRadioBtn.IsChecked = true;
            break;
          case EraDesignationSystemDeu.ProfaneDZ:
            eraDesignationDeuProfaneDZRadioBtn.IsChecked = true;
            break;
          default:
            throw new NotImplementedException("Missing code for EraDesignationDeu.");
        }

        switch (value.EraDesignatorWhitespaceDeu)
        {
          case EraDesignatorWhitespaceDeu.None:
            eraDesignatorWhitespaceDeuNoneRadioBtn.IsChecked = true;
            break;
          case EraDesignatorWhitespaceDeu.Space:
            eraDesignatorWhitespaceDeuSpaceRadioBtn.IsChecked = true;
            break;
          case EraDesignatorWhitespaceDeu.NoBreakSpace:
            eraDesignatorWhitespaceDeuNoBreakSpaceRadioBtn.IsChecked = true;
            break;
          case EraDesignatorWhitespaceDeu.NarrowNoBreakSpace:
            eraDesignatorWhitespaceDeuNarrowNoBreakSpaceRadioBtn.IsChecked = true;
            break;
          default:
            throw new NotImplementedException("Missing code for EraDesignatorWhitespaceDeu.");
        }

        // Decodes the limit the way the getter encodes it. For example, -1 selects Never, 0
        // selects Always and 5 selects Numeric with "5" in the box.
        if (value.EraDesignatorLimitDeu < 0)
        {
          eraDesignatorLimitDeuNeverRadioButton.IsChecked = true;
          // Even when the numeric option is not selected, the box is filled with the default.
          // Switching to Numeric later then shows a valid positive value instead of stale or empty
          // text.
          eraDesignatorLimitDeuNumericTextBox.Text = DateFormatGermanConfigs.Default.EraDesignatorLimitDeu.ToString();
        }
        else if (value.EraDesignatorLimitDeu == 0)
        {
          eraDesignatorLimitDeuAlwaysRadioButton.IsChecked = true;
          eraDesignatorLimitDeuNumericTextBox.Text = DateFormatGermanConfigs.Default.EraDesignatorLimitDeu.ToString();
        }
        else
        {
          eraDesignatorLimitDeuNumericRadioButton.IsChecked = true;
          // Only the positive case copies the stored value into the box. This is the value the
          // getter parses back when Numeric is selected.
          eraDesignatorLimitDeuNumericTextBox.Text = value.EraDesignatorLimitDeu.ToString();
        }

        // The check boxes receive the stored bools directly, in the same order the getter reads
        // them.
        abbreviateDecagigenniumDeuCheckBox.IsChecked = value.AbbreviateDecagigenniumDeu;
        abbreviateGigenniumDeuCheckBox.IsChecked = value.AbbreviateGigenniumDeu;
        abbreviateHectomegenniumDeuCheckBox.IsChecked = value.AbbreviateHectomegenniumDeu;
        abbreviateDecamegenniumDeuCheckBox.IsChecked = value.AbbreviateDecamegenniumDeu;
        abbreviateMegenniumDeuCheckBox.IsChecked = value.AbbreviateMegenniumDeu;
        abbreviateHectomillenniumDeuCheckBox.IsChecked = value.AbbreviateHectomillenniumDeu;
        abbreviateDecamillenniumDeuCheckBox.IsChecked = value.AbbreviateDecamillenniumDeu;
        abbreviateMillenniumDeuCheckBox.IsChecked = value.AbbreviateMillenniumDeu;
        abbreviateCenturyDeuCheckBox.IsChecked = value.AbbreviateCenturyDeu;
        abbreviateDecadeDeuCheckBox.IsChecked = value.AbbreviateDecadeDeu;


        switch (value.MonthNamingStyleDeu)
        {
          case MonthNamingStyleDeu.Unabbreviated:
            monthNamingStyleDeuUnabbreviatedRadioBtn.IsChecked = true;
            break;
          case MonthNamingStyleDeu.AbbreviatedPlain:
            monthNamingStyleDeuAbbreviatedPlainRadioBtn.IsChecked = true;
            break;
          case MonthNamingStyleDeu.AbbreviatedPeriod:
            monthNamingStyleDeuAbbreviatedPeriodRadioBtn.IsChecked = true;
            break;
          case MonthNamingStyleDeu.AbbreviatedUppercase:
            monthNamingStyleDeuAbbreviatedUppercaseRadioBtn.IsChecked = true;
            break;
          default:
            throw new NotImplementedException("Missing code for MonthNamingStyleDeu.");
        }

        // Unlike the other switches, this one has no throwing default. Any value other than
        // Uppercase checks the lowercase button.
        switch (value.FirstLetterCaseDeu)
        {
          case CasingStyleDeu.Uppercase:
            titlecaseDeuUppercaseRadioBtn.IsChecked = true;
            break;
          default:
            titlecaseDeuLowercaseRadioBtn.IsChecked = true;
            break;
        }

        // Both day-of-week check boxes are set independently, mirroring the getter.
        showDayOfWeekDeuCheckBox.IsChecked = value.ShowDayOfWeekDeu;
        showArticleWithDayOfWeekDeuCheckBox.IsChecked = value.ShowArticleWithDayOfWeekDeu;

        // Uses the same four-way mapping as the month naming switch above. An unknown value throws
        // after all earlier controls have been set.
        switch (value.DayOfWeekNamingStyleDeu)
        {
          case DayOfWeekNamingStyleDeu.Unabbreviated:
            dayOfWeekNamingStyleDeuUnabbreviatedRadioBtn.IsChecked = true;
            break;
          case DayOfWeekNamingStyleDeu.AbbreviatedPlain:
            dayOfWeekNamingStyleDeuAbbreviatedPlainRadioBtn.IsChecked = true;
            break;
          case DayOfWeekNamingStyleDeu.AbbreviatedPeriod:
            dayOfWeekNamingStyleDeuAbbreviatedPeriodRadioBtn.IsChecked = true;
            break;
          case DayOfWeekNamingStyleDeu.AbbreviatedUppercase:
            dayOfWeekNamingStyleDeuAbbreviatedUppercaseRadioBtn.IsChecked = true;
            break;
          default:
            throw new NotImplementedException("Missing code for DayOfWeekNamingStyleDeu.");
        }
      }
    }

    /// <summary>
    /// Vorschau-Ereignishandler; prüft, ob nur Ziffern eingegeben wurden.
    /// </summary>
    /// <param name="sender">Absendendes Objekt.</param>
    /// <param name="e">Durchgereichte Ereignisdaten.</param>
    private void eraDesignatorLimitDeuNumericTextBox_PreviewTextInput(object sender,
        TextCompositionEventArgs e)
    {
      // Setting Handled to true stops the typed text from reaching the box. For example, "a"
      // matches the regex and is blocked, while "7" passes.
      e.Handled = !IsOnlyNumbers(e.Text);
    }

    /// <summary>
    /// Prüft, ob ausschließlich Ziffern im gegebenen Quelltext enthalten sind.
    /// </summary>
    /// <param name="s">Auszuwertender Quelltext.</param>
    /// <returns>Wahr, falls ausschließlich Ziffern im gegebenen Quelltext enthalten sind.</returns>
    private static bool IsOnlyNumbers(string s)
    {
      // Wende einen regulären Ausdruck an, der Nichtziffern findet.
      return !OnlyNumbersRegex.IsMatch(s);
    }

    /// <summary>
    /// Prüft die gegebenen Einfügedaten auf ausschließlich Ziffern.
    /// </summary>
    /// <param name="sender">Absendendes Objekt.</param>
    /// <param name="e">Durchgereichte Ereignisdaten.</param>
    private void eraDesignatorLimitDeuNumericTextBox_DataObjectPasting(object sender,
        DataObjectPastingEventArgs e)
    {
      // Prüfe, ob nur Ziffern eingegeben wurden.
      if (e.DataObject.GetDataPresent(typeof(string)))
      {
        // The pasted text is run through the same digit check as typed input. "12a" cancels the
        // paste, "42" is inserted, and an empty string passes because the regex finds nothing.
        string s = (string)e.DataObject.GetData(typeof(string));
        if (!IsOnlyNumbers(s))
          e.CancelCommand();
        // Returns once the text case is handled, whether the paste was allowed or cancelled.
        return;
      }
      else
      {
        // Data with no string form, such as a pasted image, is always rejected.
        e.CancelCommand();
      }
    }

    /// <summary>
    /// Bereinigt den Inhalt des sendenden Objekts.
    /// </summary>
    /// <param name="sender">Absendendes Objekt.</param>
    /// <param name="e">Durchgereichte Ereignisdaten.</param>
    private void eraDesignatorLimitDeuNumericTextBox_LostFocus(object sender, RoutedEventArgs e)
    {
      // Trenne einen absendenden Textkasten vom Rest.
      if (!(sender is TextBox))
        return;

      // Enthält der Textkasten keine positive Zahl?
      int numValue;
      // Uses the same parsing rule as the getter. Empty text, "0" or an overflowing number all
      // parse to 0 and trigger the reset below.
      int.TryParse((sender as TextBox).Text, out numValue);
      // Resets the box on leaving it, so it never shows a value that the getter would replace with
      // the default anyway.
      if (numValue <= 0)
      {
        // Stelle den Standardwert wieder her.
        (sender as TextBox).Text = DateFormatGermanConfigs.Default.EraDesignatorLimitDeu.ToString();
      }
    }

    /// <summary>
    /// Sperrt oder entsperrt das numerische Textfeld.
    /// </summary>
    /// <param name="sender">Absendendes Objekt.</param>
    /// <param name="e">Durchgereichte Ereignisdaten.</param>
    private void eraDesignatorLimitDeuRadioButton_Checked(object sender, RoutedEventArgs e)
    {
      // Bei init ist das numerische Textfeld logischerweise noch nicht gefüllt, also überspringe
      // jetzt.
      if (!IsInitialized)
        return;

      // The enabled state is recomputed from the numeric button alone, whichever button raised the
      // event. Selecting Always or Never disables the box, and selecting Numeric enables it.
      eraDesignatorLimitDeuNumericTextBox.IsEnabled = eraDesignatorLimitDeuNumericRadioButton.IsChecked == true;
    }
  }
}
