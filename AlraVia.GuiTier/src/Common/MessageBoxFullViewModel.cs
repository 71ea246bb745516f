using System.Windows;

namespace AlraVia.GuiTier.Common
{

    /// <summary>
    /// All parameters of the static MessageBox.Show method. 
    /// </summary>
    /// <remarks>
    /// This class exists so it can be used as with a parameter with a dependency property.
    /// </remarks>
    public sealed class MessageBoxFullViewModel
    {
        /// <summary>
        /// Holds the full MessageBox.Show parameter set, including default result and options.
        /// Values are fixed at construction; nothing is validated.
        /// </summary>
        public MessageBoxFullViewModel(string messageBoxText, string caption, MessageBoxButton button,
            MessageBoxImage icon, MessageBoxResult defaultResult, MessageBoxOptions options)
        {
            this.MessageBoxText = messageBoxText;
            this.Caption = caption;
            this.Button = button;
            this.Icon = icon;
            this.DefaultResult = defaultResult;
            this.Options = options;
        }

        public string MessageBoxText { get; }

        public string Caption { get; }

        public MessageBoxButton Button { get; }

        public MessageBoxImage Icon { get; }

        public MessageBoxResult DefaultResult { get; }

        public MessageBoxOptions Options { get; }
    }

}
