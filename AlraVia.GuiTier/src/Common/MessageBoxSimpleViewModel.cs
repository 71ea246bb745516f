using System.Windows;

namespace AlraVia.GuiTier.Common
{

    /// <summary>
    /// All parameters of the static MessageBox.Show method that are likely to be used. 
    /// </summary>
    /// <remarks>
    /// This class exists so it can be used as with a parameter with a dependency property.
    /// </remarks>
    public sealed class MessageBoxSimpleViewModel
    {
        /// <summary>
        /// Icon defaults to None, so callers that do not pass an icon get a plain box. This is the
        /// common subset without default result or options.
        /// </summary>
        public MessageBoxSimpleViewModel(
            string messageBoxText,
            string caption,
            MessageBoxButton button,
            MessageBoxImage icon = MessageBoxImage.None )
        {
            this.MessageBoxText = messageBoxText;
            this.Caption = caption;
            this.Button = button;
            this.Icon = icon;
        }

        public string MessageBoxText { get; }

        public string Caption { get; }

        public MessageBoxButton Button { get; }

        public MessageBoxImage Icon { get; }
    }

}
