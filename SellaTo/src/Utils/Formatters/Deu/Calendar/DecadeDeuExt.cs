using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    /// <summary>
    /// <para> Extension methods to the various <see cref="IDecadeInfo"/> to create
    /// strings representing decades in various German output formats.
    /// </para>
    /// </summary>
    public static class DecadeDeuExt
    {

        #region Extension Methods

        /// <summary>
        /// <para> A method to obtain user of German formatting methods for a <see cref="IDecadeInfo"/> value. </para>
        /// </summary>
        public static IDecadePhraseDeu ToDecadePhraseDeu(this IDecadeInfo decadeInfo) =>
            new DecadePhraseDeu(decadeInfo);

        /// <summary>
        /// <para> A method to obtain user of German formatting methods for a <see cref="IDecadeInfo"/> value. </para>
        /// </summary>
        public static IPseudoDecadePhraseDeu ToPseudoDecadePhraseDeu(this IDecadeInfo decadeInfo) =>
            new PseudoDecadePhraseDeu(decadeInfo);

        #endregion Extension Methods

    }
}
