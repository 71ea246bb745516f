/*
 * Holds option enums common to the formatters, covering imperativeness, display, special spaces,
 * timezone separators, date-time formatting and date dashes; an unset value of each type takes its
 * first member, such as Forbidden.
 */
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Datetime.Time;

namespace SellaTo.Utils.Formatters
{
    public enum Imperativness
    {
        Forbidden,

        Required,

        Implied
    }

    public enum DisplayOption
    {
        Never,

        Always,

        NonStandard
    }

    public enum SpecialSpatiumOption
    {
        ThinSpace,

        NarrowNoBreakSpace,

        Space
    }

    public enum TimezoneFormatOption
    {
        Space,

        Comma,

        Brackets
    }

    public enum DateTimeFormatOption
    {
        Always,

        ContextDependant,

        Never
    }

    public enum DashInDatesCharacterOption
    {
        EnDash,

        FigureDash
    }

}
