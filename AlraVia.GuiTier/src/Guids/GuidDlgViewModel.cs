/*
 * View model for the GUID dialog's text, help box and OK button. Each assignment to GuidInputText
 * re-parses it to refresh the NormalizedGuid preview and enable or disable OK. The Guid property
 * parses the trimmed text on every read and throws on invalid input.
 */
using System;
using System.Windows;
using AlraVia.GuiTier.Common;

namespace AlraVia.GuiTier.Guids
{
    public class GuidDlgViewModel : BaseViewModel
    {
        private string guidInputText = string.Empty;
        private string normalizedGuid = string.Empty;
        private string helpGroupBoxHeader = "Help";
        private Visibility helpGroupBoxVisibility;
        private string okBtnText = "Ok";
        /// <summary>
        /// Starts false, because the OK state is recomputed only when GuidInputText is assigned.
        /// </summary>
        private bool okBtnIsEnabled;

        public GuidDlgViewModel()
        {
            Title = "Associate a GUID with an event";
            HelpGroupBoxHeader = "Help";
            // Replaces the field's initial "Ok" text, and raises change notification through the
            // setter.
            OkBtnText = "Add GUID";
        }

        /// <summary>
        /// Trimming lets surrounding spaces through, and the Guid constructor accepts the usual
        /// forms, such as 32 digits, hyphenated, or wrapped in braces.
        /// </summary>
        public Guid Guid => new Guid(guidInputText.Trim());

        public string GuidInputText
        {
            get => guidInputText;
            set
            {
                SetProperty(ref guidInputText, value);
                // Runs even when SetProperty sees no change, so the controls are always in step
                // with the text.
                UpdateCtrls();
            }
        }

        public string NormalizedGuid
        {
            get => normalizedGuid;
            private set => SetProperty(ref normalizedGuid, value);
        }

        public string HelpGroupBoxHeader
        {
            get => helpGroupBoxHeader;
            private set => SetProperty(ref helpGroupBoxHeader, value);
        }

        public void SetShowHelp(bool value)
        {
            HelpGroupBoxVisibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        public Visibility HelpGroupBoxVisibility
        {
            get => helpGroupBoxVisibility;
            private set => SetProperty(ref helpGroupBoxVisibility, value);
        }

        public string OkBtnText
        {
            get => okBtnText;
            private set => SetProperty(ref okBtnText, value);
        }

        public bool OkBtnIsEnabled
        {
            get => okBtnIsEnabled;
            private set => SetProperty(ref okBtnIsEnabled, value);
        }

        private void UpdateCtrls()
        {
            try
            {
                // ToString gives lowercase hyphenated form, e.g. "
                // {0123ABCD-0000-0000-0000-000000000000} " becomes
                // "0123abcd-0000-0000-0000-000000000000".
                NormalizedGuid = this.Guid.ToString();
                OkBtnIsEnabled = true;
            }
            catch (Exception e)
            {
                // Only parse failures disable OK; any other exception is rethrown.
                if (e is FormatException || e is OverflowException)
                {
                    NormalizedGuid = "Invalid GUID";
                    OkBtnIsEnabled = false;
                }
                else
                    throw;
            }
        }

        public void GenerateGuid()
        {
            // Assigning through the property updates the preview and enables OK.
            GuidInputText = System.Guid.NewGuid().ToString();
        }
    }
}
