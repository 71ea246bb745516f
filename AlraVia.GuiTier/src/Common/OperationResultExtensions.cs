/*
 * Extension methods that show an OperationResult's message in a plain message box and return the
 * button pressed. A null result, a result with no message, or one whose outcome doesn't match the
 * method's filter yields MessageBoxResult.None and shows nothing.
 */
using SellaTo.Utils;
using System.Windows;

namespace AlraVia.GuiTier.Common
{

    public static class OperationResultExtensions
    {

        #region Public methods

        public static MessageBoxResult ShowMessage( this OperationResult opRslt )
        {
            if (opRslt == null)
                return MessageBoxResult.None;

            if (opRslt.HasMessage)
                return MessageBox.Show(opRslt.Message);

            return MessageBoxResult.None;
        }

        public static MessageBoxResult ShowMessageOnSuccess( this OperationResult opRslt )
        {
            if (opRslt == null)
                return MessageBoxResult.None;

            if (opRslt.Failed)
                return MessageBoxResult.None;

            if (opRslt.HasMessage)
                return MessageBox.Show(opRslt.Message);

            return MessageBoxResult.None;
        }

        /// <summary>
        /// Mirrors ShowMessageOnSuccess but tests Succeeded instead of Failed, so each filter
        /// relies only on its own flag.
        /// </summary>
        public static MessageBoxResult ShowMessageOnFailure( this OperationResult opRslt )
        {
            if (opRslt == null)
                return MessageBoxResult.None;

            if (opRslt.Succeeded)
                return MessageBoxResult.None;

            if (opRslt.HasMessage)
                return MessageBox.Show(opRslt.Message);

            return MessageBoxResult.None;
        }

        #endregion

    }

}
