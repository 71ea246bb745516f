/*
 * Holds the state of the tag dialog and raises each change through BaseViewModel.SetProperty. Only
 * TagInputText can be set from outside, and setting it also decides whether OK is enabled. The
 * suggestion list, help visibility and texts change only through this class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using AlraVia.GuiTier.Common;

namespace AlraVia.GuiTier.Tags
{
    /// <summary>
    /// Dialog state for typing a tag, with the tags of the knowledge base offered for completion.
    /// </summary>
    public class TagAddDlgViewModel : BaseViewModel
    {
        private string tagInputText = string.Empty;
        private IEnumerable<string> autocompleteTags = Enumerable.Empty<string>();
        private string helpGroupBoxHeader = "Help";
        /// <summary>
        /// The default is Visibility.Visible, so the help shows until SetShowHelp(false) is called.
        /// </summary>
        private Visibility helpGroupBoxVisibility;
        private string okBtnText = "Ok";
        /// <summary>
        /// Starts false, so OK stays disabled until some non-blank text is typed.
        /// </summary>
        private bool okBtnIsEnabled;

        public TagAddDlgViewModel()
        {
            Title = "Associate a tag with an event";
            HelpGroupBoxHeader = "Help";
            OkBtnText = "Add tag";
        }

        public string TagInputText
        {
            get => tagInputText;
            set
            {
                // OkBtnIsEnabled is recomputed on every assignment, even one that SetProperty
                // finds unchanged; null counts as blank.
                SetProperty(ref tagInputText, value);
                // Whitespace-only tags are refused by the knowledge base.
                OkBtnIsEnabled = !string.IsNullOrWhiteSpace(tagInputText);
            }
        }

        public IEnumerable<string> AutocompleteTags
        {
            get => autocompleteTags;
            private set => SetProperty(ref autocompleteTags, value);
        }

        public void SetAutocompleteTags(IEnumerable<string> value)
        {
            // The tags are sorted once with the default culture-aware string order and copied into
            // a list, so the bound list is not re-enumerated. Duplicates are kept, and a null
            // argument throws.
            AutocompleteTags = value.OrderBy(x => x).ToList();
        }

        public string HelpGroupBoxHeader
        {
            get => helpGroupBoxHeader;
            private set => SetProperty(ref helpGroupBoxHeader, value);
        }

        public void SetShowHelp(bool value)
        {
            // Collapsed rather than Hidden, so the hidden group box takes no layout space.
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
    }
}
