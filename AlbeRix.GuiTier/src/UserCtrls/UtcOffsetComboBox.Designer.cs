using System;
using System.ComponentModel;
using System.Linq;


namespace AlbeRix.GuiTier.UserCtrls
{
    partial class UtcOffsetComboBox {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            this.comboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(0, 0);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(90, 21);
            this.comboBox.TabIndex = 0;
            this.comboBox.TextChanged += new System.EventHandler(this.comboBox_TextChanged);
            // 
            // UtcOffsetComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(79, 21);
            this.MinimumSize = new System.Drawing.Size(79, 21);
            this.Name = "UtcOffsetComboBox";
            this.Size = new System.Drawing.Size(90, 21);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ComboBox comboBox;

        private readonly SellaTo.Utils.UtcOffset[] validUtcOffsets = {
            new SellaTo.Utils.UtcOffset(-12, 0),
            new SellaTo.Utils.UtcOffset(-11, 0),
            new SellaTo.Utils.UtcOffset(-10, 0),

            new SellaTo.Utils.UtcOffset(-9, -30),
            new SellaTo.Utils.UtcOffset(-9, 0),

            new SellaTo.Utils.UtcOffset(-8, 0),

            new SellaTo.Utils.UtcOffset(-7, 0),

            new SellaTo.Utils.UtcOffset(-6, 0),

            new SellaTo.Utils.UtcOffset(-5, 0),

            new SellaTo.Utils.UtcOffset(-4, -30),
            new SellaTo.Utils.UtcOffset(-4, 0),

            new SellaTo.Utils.UtcOffset(-3, -30),
            new SellaTo.Utils.UtcOffset(-3, 0),

            new SellaTo.Utils.UtcOffset(-2, 0),

            new SellaTo.Utils.UtcOffset(-1, 0),

            new SellaTo.Utils.UtcOffset(0, 0),

            new SellaTo.Utils.UtcOffset(1, 0),

            new SellaTo.Utils.UtcOffset(2, 0),

            new SellaTo.Utils.UtcOffset(3, 0),
            new SellaTo.Utils.UtcOffset(3, 30),

            new SellaTo.Utils.UtcOffset(4, 0),
            new SellaTo.Utils.UtcOffset(4, 30),

            new SellaTo.Utils.UtcOffset(5, 0),
            new SellaTo.Utils.UtcOffset(5, 30),
            new SellaTo.Utils.UtcOffset(5, 45),

            new SellaTo.Utils.UtcOffset(6, 0),
            new SellaTo.Utils.UtcOffset(6, 30),

            new SellaTo.Utils.UtcOffset(7, 0),

            new SellaTo.Utils.UtcOffset(8, 0),

            new SellaTo.Utils.UtcOffset(9, 0),
            new SellaTo.Utils.UtcOffset(9, 30),

            new SellaTo.Utils.UtcOffset(10, 0),
            new SellaTo.Utils.UtcOffset(10, 30),

            new SellaTo.Utils.UtcOffset(11, 0),
            new SellaTo.Utils.UtcOffset(11, 30),

            new SellaTo.Utils.UtcOffset(12, 0),
            new SellaTo.Utils.UtcOffset(12, 45),

            new SellaTo.Utils.UtcOffset(13, 0),
            new SellaTo.Utils.UtcOffset(13, 45),

            new SellaTo.Utils.UtcOffset(14, 0),
        };
    }

    [System.ComponentModel.DefaultEvent("ValueChanged")]
    public partial class UtcOffsetComboBox : System.Windows.Forms.UserControl {
        public UtcOffsetComboBox() {
            this.InitializeComponent();

            // ----- List UTC time zones.
            comboBox.Items.AddRange(this.validUtcOffsets.Select(
                utcOffset => utcOffset.ToString()).ToArray());

            // ----- Initial Value.
            this.Value = new SellaTo.Utils.UtcOffset(0, 0);
        }

        #region NumericUpDownCtrl
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public SellaTo.Utils.UtcOffset Value {
            get =>
                this.validUtcOffsets.First(utcOffset => utcOffset.ToString() == this.comboBox.Text);
            set {
                int index = this.comboBox.FindStringExact(value.ToString());
                if (index == -1) {
                    // Cannot change value because the source of the new value has somehow
                    // been messed-up.
                    throw new ArgumentException("Invalid value.");
                }
                if (this.comboBox.SelectedIndex != index){
                    this.comboBox.SelectedIndex = index;
                    this.OnValueChanged();
                }
            }
        }
        #endregion

        #region Validness
        public void Reset() {
            this.Value = new SellaTo.Utils.UtcOffset(0, 0);
        }

        void comboBox_TextChanged(object sender, EventArgs e) {
            this.OnValueChanged();  // Raise event because of indirect change.
        }
        #endregion

        #region Tmp non-generic.
        public int UpdateCount { get; private set; }
        public void BeginUpdate() {
            ++this.UpdateCount;
        }
        public void EndUpdate() {
            if (this.UpdateCount > 0) {
                --this.UpdateCount;
            }
        }
        #endregion

        #region Events.
        [System.ComponentModel.Category("Property Changed")]
        [System.ComponentModel.Description("Occures when the Value property has been changed in some way.")]
        public event System.EventHandler ValueChanged;
        protected void OnValueChanged() {
            if (this.UpdateCount == 0) {
                this.ValueChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }
        #endregion
    }
}
