/*
 * Holds the four era settings as an immutable object, so a caller can build them once and pass
 * them to any RenderDeu method that takes IEraDesignatorOptionsDeu.
 */
namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    public sealed class EraDesignatorOptionsDeu : IEraDesignatorOptionsDeu
    {
        public EraDesignatorOptionsDeu(EraDesignationSystemDeu eraDesignationSystem, EraDesignatorWhitespaceDeu eraDesignatorWhitespace, char eraSeparator, int eraDesignatorLimit)
        {
            this.EraDesignationSystem = eraDesignationSystem;
            this.EraDesignatorWhitespace = eraDesignatorWhitespace;
            this.EraSeparator = eraSeparator;
            this.EraDesignatorLimit = eraDesignatorLimit;
        }

        public EraDesignationSystemDeu EraDesignationSystem { get; }

        public EraDesignatorWhitespaceDeu EraDesignatorWhitespace { get; }

        public char EraSeparator { get; }

        /// <summary>
        /// In YearPhraseDeu and PseudoDecadePhraseDeu, 0 marks every value, a negative value marks
        /// only negative eras, and a positive N also marks values up to N.
        /// </summary>
        public int EraDesignatorLimit { get; }
    }
}
