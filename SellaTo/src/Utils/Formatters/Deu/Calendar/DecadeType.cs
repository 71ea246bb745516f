using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// Configures the kind of era demarcation used.
    /// </summary>
    /// <remarks>
    /// Signed is the only one that does not use CE and absolute designation for Common Era and before this one respectively.
    /// Absolute and Sacral both use both designators appended to the year as subscript letters.
    /// ProfaneUZ and ProfaneDZ only use a calendar-dependant era demarcation (Sacral) for pre-era and post-era years.
    /// </remarks>
    public enum EraDesignationSystemDeu
    {
        /// <summary>
        /// Signed is member 0, so an unset field selects Signed.
        /// </summary>
        Signed,

        Absolute,

        Sacral,

        ProfaneUZ,

        ProfaneDZ
    }

    /// <summary>
    /// Enums for the whitespace to be put before the year subscript.
    /// Why subscripts? Because the superscripted "sit venia verbo" "forgive me my unlettered tongue" of dating conventions before the common designation will no longer be an issue with how well superscript rendering scales between fonts than before.
    /// </summary>
    public enum EraDesignatorWhitespaceDeu
    {
        /// <summary>
        /// None is member 0, so an unset field puts no whitespace before the designator.
        /// </summary>
        None,

        Space,

        NoBreakSpace,

        NarrowNoBreakSpace
    }

    /// <summary>
    /// A scale to expression a decade with a relative number of years.
    /// </summary>
    public interface IDecadePhraseDeu
    {
        /// <summary>
        /// EraSign is exposed here and also on Decade, and this contract does not say the two must
        /// agree.
        /// </summary>
        IDecadeInfo Decade { get; }

        EraSign EraSign { get; }

        bool AbbreviateCentury { get; }

        /// <summary>
        /// Each With method takes one option and returns an IDecadePhraseDeu, so options can be
        /// chained before Render.
        /// </summary>
        IDecadePhraseDeu WithAbbreviateCentury(bool opt);

        bool AbbreviateDecade { get; }

        IDecadePhraseDeu WithAbbreviateDecade(bool opt);

        CasingStyleDeu FirstLetterCase { get; }

        IDecadePhraseDeu WithFirstLetterCase(CasingStyleDeu casingStyle);

        EraDesignationSystemDeu EraDesignationSystem { get; }

        IDecadePhraseDeu WithEraDesignationSystem(EraDesignationSystemDeu system);

        EraDesignatorWhitespaceDeu EraDesignatorWhitespace { get; }

        IDecadePhraseDeu WithEraDesignatorWhitespace(EraDesignatorWhitespaceDeu opt);

        char EraSeparator { get; }

        IDecadePhraseDeu WithEraSeparator(char c);

        int EraDesignatorLimit { get; }

        IDecadePhraseDeu WithEraDesignatorLimit(int limit);

        string Render();
    }
}
