namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    /// <summary>
    /// Unlike IEraDesignatorOptionsDeu, this has no designator-whitespace setting.
    /// </summary>
    public interface IEraDesignatorOptionsEng
    {
        EraDesignators.EraDesignationSystemEng EraDesignationSystem { get; }
        char EraSeparator { get; }

        /// <summary>
        /// Specifies at which minimum number of years a decade must lie in order to achieve an era designation.
        /// </summary>
        int EraDesignatorLimit { get; }

    }
}
