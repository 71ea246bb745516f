using SellaTo.Utils.Datetime.Calendar.Timescale;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using System;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> Represents a decade value and offers the functionality to format it 
    /// as a German language phrase. </para>
    /// </summary>
    /// <remarks>
    /// <para> This class represents the contribution of a single Decade value to an 
    /// overarching 'Date' value, as it may or may not occur in the phrase describing a complete
    /// CalendarDatetime value. </para>
    /// </remarks>
    public sealed class DecadePhraseDeu : IDecadePhraseDeu, IEraDesignatorOptionsDeu
    {

        #region Constructors

        /// <summary>
        /// <para> Constructs a German language phrase generating object for the specified 
        /// decade of a CalendarDatetime value. </para>
        /// </summary>
        internal DecadePhraseDeu(IDecadeInfo decade)
        {
            if (decade == null)
            {
                throw new ArgumentNullException(nameof(decade));
            }

            // The decade is kept by reference, and EraSign and Render read it at call time.
            Decade = decade;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// <para> The Decade sub-component of a <see cref="CalendarDatetime"/> value </para>
        /// </summary>
        public IDecadeInfo Decade { get; }

        /// <summary>
        /// <para> The polarity of the Decade value. </para>
        /// </summary>
        public EraSign EraSign => 
            Decade.Decade < 0
                ? EraSign.Negative
                : Decade.Decade > 0
                    ? EraSign.Positive
                    : EraSign.Neutral;

        /// <summary>
        /// <para> A setting on the formatter for whether 'Letztes' is rendered with
        /// an upper or lower-case first letter. </para>
        /// <para> Default is <b>Uppercase</b>. </para>
        /// </summary>
        public CasingStyleDeu FirstLetterCase { get; private set; } = CasingStyleDeu.Uppercase;

        /// <summary>
        /// <para> A setting on the formatter for whether centuries are rendered 
        /// as 'Jh.' or 'Jahrhunderts'. </para>
        /// <para> Default is <b>true</b>. </para>
        /// </summary>
        public bool AbbreviateCentury { get; set; } = true;

        /// <summary>
        /// <para> A setting on the formatter for whether decades are rendered 
        /// as 'Jz.' or 'Jahrzehnt'. </para>
        /// <para> Default is <b>true</b>. </para>
        /// </summary>
        public bool AbbreviateDecade { get; set; } = true;

        /// <summary>
        /// <para> A setting for how the formatter represents the era designation.
        /// It's a choice of 'Sacral' or 'Secular', or the 'Absolute' mode which suppresses era designation outputs.
        /// </para>
        /// <para> The default value is <b>Sacral</b>. </para>
        /// </summary>
        public EraDesignationSystemDeu EraDesignationSystem { get; private set; } = EraDesignationSystemDeu.Sacral;

        /// <summary>
        /// <para> A setting for how whitespace is handled in the formatter when era 
        /// designator characters are used, like the 'v.', 'n.' and 'Chr.' in 'v. Chr.' and 'n. Chr.'. </para>
        /// <para> The default value is <b>NarrowNoBreakSpace</b>. </para>
        /// </summary>
        public EraDesignatorWhitespaceDeu EraDesignatorWhitespace { get; private set; } = EraDesignatorWhitespaceDeu.NarrowNoBreakSpace;

        /// <summary>
        /// <para> A setting for how the era designation parts, if rendered, are separated from the rest of the phrase. </para>
        /// <para> The default value is <b>U2009 -- Thin Space</b>. </para>
        /// </summary>
        public char EraSeparator { get; private set; } = '\u2009';

        /// <summary>
        /// <para> A property that specifies which Years undergo Era Designation in formatted outputs.
        /// Decades before the epoch always include a designator.
        /// <br />    The values are:
        /// <br />    a) -1: no other year formatting will include a designator.
        /// <br />    b) 0: all year formatting will include a designator.
        /// <br />    c) >1: the year formatting will include designators only for dates before the limiting year number. </para>
        /// </summary>
        public int EraDesignatorLimit { get; private set; } = -1;

        /// <summary>
        /// <para> A method to determine whether this Decade will include an Era Designator term in its Render. </para>
        /// </summary>
        private bool UseEraDesignator
        {
            // A positive limit is compared with the decade's MinYear. With a limit of 1500, a
            // decade whose MinYear is 1500 gets a designator, while one starting at 1501 does not.
            get
            {
                // An absent year should not result in an ERA designation output.
                if(EraSign == EraSign.Neutral)
                {
                    // Decade 0 is Neutral and never gets a designator, whatever the limit.
                    return false;
                }

                // A decade before the epoch is always marked, so it never reads as after Christ.
                if (EraSign == EraSign.Negative)
                {
                    return true;
                }

                // Setting to zero includes all Era Designators
                if (EraDesignatorLimit == 0)
                {
                    return true;
                }

                // Settings below zero switch off the Era Designators after the epoch
                if (EraDesignatorLimit < 0)
                {
                    // Any negative limit behaves like -1.
                    return false;
                }

                // Only dates before the setting, represented as smaller, causes a designator to be included
                return Decade.MinYear <= EraDesignatorLimit;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// <para> Sets a context setting for the formatter which determines whether 
        /// 'Letztes' or 'letztes' is used for the last decade of a century. </para>
        /// </summary>
        public IDecadePhraseDeu WithFirstLetterCase(CasingStyleDeu casingStyle)
        {
            // Each With method changes this instance and returns it, so settings apply to every
            // later Render.
            FirstLetterCase = casingStyle;
            return this;
        }

        /// <summary>
        /// <para> Sets a Century context setting for the formatter to use 'Jh.' 
        /// rather than 'Jahrhunderts'. </para>
        /// <para> Default is <b>true</b>. </para>
        /// </summary>
        public IDecadePhraseDeu WithAbbreviateCentury(bool opt)
        {
            AbbreviateCentury = opt;
            return this;
        }

        /// <summary>
        /// <para> Sets a Decade context setting for the formatter to use 'Jz.' 
        /// rather than 'Jahrzehnt'. </para>
        /// <para> Default is <b>true</b>. </para>
        /// </summary>
        public IDecadePhraseDeu WithAbbreviateDecade(bool opt)
        {
            AbbreviateDecade = opt;
            return this;
        }
        /// <summary>
        /// <para> Sets a EraDesignation context setting for the formatter to use
        /// when denoting the era of the decade. </para>
        /// </summary>
        public IDecadePhraseDeu WithEraDesignationSystem(EraDesignationSystemDeu system)
        {
            EraDesignationSystem = system;
            return this;
        }

        /// <summary>
        /// <para> Sets a EraDesignatorWhitespace context setting for the formatter to use
        /// when denoting era in the formatter output. </para>
        /// </summary>
        public IDecadePhraseDeu WithEraDesignatorWhitespace(EraDesignatorWhitespaceDeu opt)
        {
            EraDesignatorWhitespace = opt;
            return this;
        }

        /// <summary>
        /// <para> Sets a EraSeparator context setting on the formatter which determines what
        /// character to use to separate the era designator from the rest of the phrase. </para>
        /// <para> Default implementation is U2009 THIN SPACE. </para>
        /// </summary>
        public IDecadePhraseDeu WithEraSeparator(char c)
        {
            EraSeparator = c;
            return this;
        }

        /// <summary>
        /// <para> Sets a EraDesignatorLimit context setting for the Render() indicating which dates will 
        /// receive an EraDesignator. Positive values eliminate  the designator from dates 
        /// after the limit, zero values adds designators to all dates and negative values 
        /// eliminates all designators after the epoch. </para>
        /// <para> Default implementation is -1 to give the designator only to dates before the epoch. </para>
        /// </summary>
        public IDecadePhraseDeu WithEraDesignatorLimit(int limit)
        {
            EraDesignatorLimit = limit;
            return this;
        }

        #endregion Methods

        #region Render

        /// <summary>
        /// <para> A method to format a German language phrase representing 
        /// the Decade and Century portions of a CalendarDatetime value, naming the 
        /// decade within its century and the century itself. </para>
        /// </summary>
        public string Render()
        {
            // The last decade of a century is named by a word instead of an ordinal.
            // FirstLetterCase affects only that word, never the ordinal form.
            string decadeStr = Decade.IsLastDecadeInCentury ? FirstLetterCase == CasingStyleDeu.Uppercase ? "Letztes" : "letztes" : Decade.DecadeInCentury.ToStringOrd(OrdLanguages.German);
            string decadeTerm = AbbreviateDecade ? "Jz." : "Jahrzehnt";
            // The century is taken as an absolute value so a negative century prints unsigned, and
            // its era comes from the designator.
            string centuryStr = Math.Abs(Decade.Century).ToStringOrd(OrdLanguages.German);
			// Unabbreviated, the century word is genitive ("Jahrhunderts") because it follows
			// "des".
			string centuryTerm = AbbreviateCentury ? "Jh." : "Jahrhunderts";

            // The phrase takes the shape "{decade} Jz. des {century} Jh.", with the era designator
            // applied to the whole phrase only when UseEraDesignator allows it.
            return TimescaleUnitDeuExt.ApplyEraDesignator($"{decadeStr} {decadeTerm} des {centuryStr} {centuryTerm}", EraSign, UseEraDesignator ? EraDesignationSystem : EraDesignationSystemDeu.Absolute, EraDesignatorWhitespace, EraSeparator);
        }

        #endregion Render

    }
}
