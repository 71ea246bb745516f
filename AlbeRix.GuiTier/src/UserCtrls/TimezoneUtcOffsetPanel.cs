/*
 * Combines a checkbox and a UtcOffsetComboBox into one nullable UTC offset: unchecked means null,
 * checked means the combo's offset. Changes from either child surface as ValueChanged, and
 * checkbox changes also surface as CheckedChanged. The Value setter wraps its writes in
 * BeginUpdate/EndUpdate, records which events were held back, and raises each of them at most once
 * afterwards.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using SellaTo.Utils;


namespace AlbeRix.GuiTier.UserCtrls
{
    public partial class TimezoneUtcOffsetPanel : UserControl
    {
        /// <summary>
        /// Set by the On* methods while UpdateCount is above zero, so that the Value setter can
        /// replay each held-back event once.
        /// </summary>
        bool valueChangedWasSuppressed;
        bool checkedChangedWasSuppressed;

        public TimezoneUtcOffsetPanel() {
            this.InitializeComponent();
        }

        #region IValuedCtrl
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public UtcOffset? Value {
            get {
                if (!utcOffsetCheckBox.Checked) {
                    return null;
                }
                return utcOffsetComboBox.Value;
            }
            set {
                // Cleared before BeginUpdate, so that only events held back during this set are
                // replayed.
                valueChangedWasSuppressed = false;
                checkedChangedWasSuppressed = false;
                BeginUpdate();

                try {
                    if (value == null) {
                        // Resets the combo to offset (0, 0) before unchecking, so that a later
                        // Checked = true starts from a zero offset.
                        utcOffsetComboBox.Reset();
                        utcOffsetCheckBox.Checked = false;
                    }
                    else {
                        utcOffsetComboBox.Value = value.Value;
                        // Example: setting an offset while unchecked changes the combo, which
                        // holds back ValueChanged, and the checkbox, which holds back both events.
                        // After EndUpdate, ValueChanged and then CheckedChanged each fire once.
                        utcOffsetCheckBox.Checked = true;
                    }
                }
                finally {
                    // Keeps UpdateCount balanced if the combo throws ArgumentException for an
                    // offset it does not list; the exception then propagates and the replay below
                    // is skipped.
                    EndUpdate();
                }

                // =====
                // This control fires multiple event, lots of focus switching anim, so batch them.
                if (valueChangedWasSuppressed) {
                    OnValueChanged();
                }
                if (checkedChangedWasSuppressed) {
                    OnCheckedChanged();
                }
            }
        }  // End property.

        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public bool Checked {  
            get {
                return utcOffsetCheckBox.Checked;
            }
            set {
                // Bypasses the batching in the Value setter, so a state change raises both events
                // directly when UpdateCount is zero.
                utcOffsetCheckBox.Checked = value;
            }
        }

        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public UtcOffset UtcOffsetValue {
            get {
                return utcOffsetComboBox.Value;
            }
            set {
                // Changes the combo even while unchecked; Value still returns null until Checked
                // is true.
                utcOffsetComboBox.Value = value;
            }
        }
        #endregion

        // ======================================================================
        #region Validness
        void UtcOffsetCheckBox_CheckedChanged(object sender, EventArgs e) {
            // Both events are raised because Value switches between null and the combo's offset.
            utcOffsetComboBox.Enabled = utcOffsetCheckBox.Checked;
            OnValueChanged();  // Raise event because of indirect change.
            OnCheckedChanged();  // Raise event because of indirect change.
        }

        void UtcOffsetComboBox_ValueChanged(object sender, EventArgs e) {
            OnValueChanged();  // Raise event because of indirect change.
        }
        #endregion

        // ======================================================================
        #region Tmp non-generic.
        public int UpdateCount { get; private set; }
        public void BeginUpdate() {
            ++UpdateCount;
        }
        public void EndUpdate() {
            // The suppressed flags are only replayed by the Value setter; plain
            // BeginUpdate/EndUpdate pairs lose the events raised in between.
            if (UpdateCount > 0) {
                --UpdateCount;
            }
        }
        #endregion

        // ======================================================================
        #region Events.
        protected void OnValueChanged() {
            if (UpdateCount == 0) {
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
            else {
                valueChangedWasSuppressed = true;
            }
        }
        [Category("Property Changed")]
        [Description("Occures when the Value property has been changed in some way.")]
        public event EventHandler ValueChanged;

        // ---
        protected void OnCheckedChanged() {
            if (UpdateCount == 0) {
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
            else {
                checkedChangedWasSuppressed = true;
            }
        }
        [Category("Property Changed")]
        [Description("Occures when the Checked property has been changed in some way.")]
        public event EventHandler CheckedChanged;
        #endregion
    }
}
