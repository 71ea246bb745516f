namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// Gathers the era settings that the German year, decade and pseudo-decade phrases each expose
    /// one by one.
    /// </summary>
    public interface IEraDesignatorOptionsDeu
    {
        EraDesignationSystemDeu EraDesignationSystem { get; }
        EraDesignatorWhitespaceDeu EraDesignatorWhitespace { get; }
        char EraSeparator { get; }

        /// <summary>
        /// Specifies at which minimum number of years a decade must lie in order to achieve an era designation.
        /// </summary>
        int EraDesignatorLimit { get; }

    }
}
