/*
 * Converts between a DashesConfigs object and four groups of radio buttons in this WPF user
 * control: the verbatim-to-phrase option, the dash character used in dates, dash spacing, and the
 * special space character. The getter reads which button is checked in each group and builds a new
 * DashesConfigs. The setter checks the button that matches each enum value. Both directions throw
 * NotImplementedException when a group or value has no mapping.
 */
using SellaTo.Settings;
using SellaTo.Utils.Formatters;
using System;
using System.Windows.Controls;

namespace AlraVia.GuiTier.Settings
{
    /// <summary>
    /// Interaction logic for DashesSettingsUserCtrl.xaml
    /// </summary>
    public partial class DashesSettingsUserCtrl : UserControl
    {
        /// <summary>
        /// InitializeComponent creates the named radio buttons from the XAML, so it must run before
        /// Settings is read or written, or those fields are still null.
        /// </summary>
        public DashesSettingsUserCtrl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each get returns a new DashesConfigs built from the current button states, so later
        /// clicks never change an object that was already returned.
        /// </summary>
        public DashesConfigs Settings
        {
            get
            {
                // IsChecked is a bool?, so comparing with true treats both false and null as
                // unchecked. The buttons are tested in order (Always, ContextDependant, Never),
                // and the first checked one wins; if none is checked, the throw expression runs.
                DateTimeFormatOption useVerbatimToPhrase = useVerbatimToPhraseAlwaysRadioBtn.IsChecked == true ? DateTimeFormatOption.Always
                                                        : useVerbatimToPhraseContextDependantRadioBtn.IsChecked == true ? DateTimeFormatOption.ContextDependant
                                                        : useVerbatimToPhraseNeverRadioBtn.IsChecked == true ? DateTimeFormatOption.Never
                                                        : throw new NotImplementedException("Missing code for useVerbatimToPhrase.");
                // This group has only two choices, EnDash and FigureDash, so it has one fewer
                // branch before the throw.
                DashInDatesCharacterOption dashInDatesCharacter = dashInDatesCharacterEnDashRadioBtn.IsChecked == true ? DashInDatesCharacterOption.EnDash
                                                        : dashInDatesCharacterFigureDashRadioBtn.IsChecked == true ? DashInDatesCharacterOption.FigureDash
                                                        : throw new NotImplementedException("Missing code for dashInDatesCharacter.");
                // This uses the same DateTimeFormatOption enum as the verbatim option but reads a
                // separate set of buttons, so the two settings stay independent.
                DateTimeFormatOption useDashSpacing = useDashSpacingAlwaysRadioBtn.IsChecked == true ? DateTimeFormatOption.Always
                                                        : useDashSpacingContextDependantRadioBtn.IsChecked == true ? DateTimeFormatOption.ContextDependant
                                                        : useDashSpacingNeverRadioBtn.IsChecked == true ? DateTimeFormatOption.Never
                                                        : throw new NotImplementedException("Missing code for useDashSpacing.");
                SpecialSpatiumOption specialSpatium = specialSpatiumThinSpaceRadioBtn.IsChecked == true ? SpecialSpatiumOption.ThinSpace
                                                        : specialSpatiumNarrowNoBreakSpaceRadioBtn.IsChecked == true ? SpecialSpatiumOption.NarrowNoBreakSpace
                                                        : specialSpatiumSpaceRadioBtn.IsChecked == true ? SpecialSpatiumOption.Space
                                                        : throw new NotImplementedException("Missing code for specialSpatium.");

                // The arguments are positional, so their order must match the DashesConfigs
                // constructor's parameter order.
                return new DashesConfigs(useVerbatimToPhrase,
                                                dashInDatesCharacter,
                                                useDashSpacing,
                                                specialSpatium);
            }
            // Each switch sets only the chosen button's IsChecked to true and never sets any other
            // button to false in code.
            set
            {
                switch (value.UseVerbatimToPhrase)
                {
                    case DateTimeFormatOption.Always:
                        useVerbatimToPhraseAlwaysRadioBtn.IsChecked = true;
                        break;
                    case DateTimeFormatOption.ContextDependant:
                        useVerbatimToPhraseContextDependantRadioBtn.IsChecked = true;
                        break;
                    case DateTimeFormatOption.Never:
                        useVerbatimToPhraseNeverRadioBtn.IsChecked = true;
                        break;
                    default:
                        // An enum value with no case here, such as an integer cast to the enum,
                        // throws and stops the setter. Groups handled before the failing switch
                        // keep their new state.
                        throw new NotImplementedException("Missing code for UseVerbatimToPhrase.");
                }
                switch (value.DashInDatesCharacter)
                {
                    case DashInDatesCharacterOption.EnDash:
                        dashInDatesCharacterEnDashRadioBtn.IsChecked = true;
                        break;
                    case DashInDatesCharacterOption.FigureDash:
                        dashInDatesCharacterFigureDashRadioBtn.IsChecked = true;
                        break;
                    default:
                        // Only EnDash and FigureDash are mapped, so any other
                        // DashInDatesCharacterOption value lands here.
                        throw new NotImplementedException("Missing code for DashInDatesCharacter.");
                }
                switch (value.UseDashSpacing)
                {
                    case DateTimeFormatOption.Always:
                        useDashSpacingAlwaysRadioBtn.IsChecked = true;
                        break;
                    case DateTimeFormatOption.ContextDependant:
                        useDashSpacingContextDependantRadioBtn.IsChecked = true;
                        break;
                    case DateTimeFormatOption.Never:
                        useDashSpacingNeverRadioBtn.IsChecked = true;
                        break;
                    default:
                        throw new NotImplementedException("Missing code for UseDashSpacing.");
                }
                // This switch runs last, so if it throws, the other three groups have already been
                // updated.
                switch (value.SpecialSpatium)
                {
                    case SpecialSpatiumOption.ThinSpace:
                        specialSpatiumThinSpaceRadioBtn.IsChecked = true;
                        break;
                    case SpecialSpatiumOption.NarrowNoBreakSpace:
                        specialSpatiumNarrowNoBreakSpaceRadioBtn.IsChecked = true;
                        break;
                    case SpecialSpatiumOption.Space:
                        specialSpatiumSpaceRadioBtn.IsChecked = true;
                        break;
                    default:
                        throw new NotImplementedException("Missing code for SpecialSpatium.");
                }
            }
        }
    }
}
