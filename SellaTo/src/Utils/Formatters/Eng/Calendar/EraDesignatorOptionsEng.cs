namespace SellaTo.Utils.Formatters.Eng.Calendar
{
    /// <summary>
    /// Immutable option set that can be shared across calls. The constructor does no validation, so
    /// any limit, including negatives, is passed through as given.
    /// </summary>
    public sealed class EraDesignatorOptionsEng : IEraDesignatorOptionsEng
    {
        public EraDesignatorOptionsEng(EraDesignators.EraDesignationSystemEng eraDesignationSystem, char eraSeparator, int eraDesignatorLimit)
        {
            this.EraDesignationSystem = eraDesignationSystem;
            this.EraSeparator = eraSeparator;
            this.EraDesignatorLimit = eraDesignatorLimit;
        }

        public EraDesignators.EraDesignationSystemEng EraDesignationSystem { get; }

        public char EraSeparator { get; }

        public int EraDesignatorLimit { get; }
    }
}
