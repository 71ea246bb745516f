namespace AlbeRix.GuiTier.UserCtrls
{
    partial class LanguageSelectionPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.langOtherComboBox = new System.Windows.Forms.ComboBox();
            this.langEngRadioButton = new System.Windows.Forms.RadioButton();
            this.langDeuRadioButton = new System.Windows.Forms.RadioButton();
            this.langOtherRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // langOtherComboBox
            // 
            this.langOtherComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.langOtherComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.langOtherComboBox.FormattingEnabled = true;
            this.langOtherComboBox.Location = new System.Drawing.Point(194, 3);
            this.langOtherComboBox.Name = "langOtherComboBox";
            this.langOtherComboBox.Size = new System.Drawing.Size(150, 21);
            this.langOtherComboBox.TabIndex = 8;
            this.langOtherComboBox.SelectedIndexChanged += new System.EventHandler(this.langOtherComboBox_SelectedIndexChanged);
            // 
            // langEngRadioButton
            // 
            this.langEngRadioButton.AutoSize = true;
            this.langEngRadioButton.Checked = true;
            this.langEngRadioButton.Location = new System.Drawing.Point(3, 4);
            this.langEngRadioButton.Name = "langEngRadioButton";
            this.langEngRadioButton.Size = new System.Drawing.Size(59, 17);
            this.langEngRadioButton.TabIndex = 5;
            this.langEngRadioButton.TabStop = true;
            this.langEngRadioButton.Text = "English";
            this.langEngRadioButton.UseVisualStyleBackColor = true;
            this.langEngRadioButton.CheckedChanged += new System.EventHandler(this.langRadioButton_CheckedChanged);
            // 
            // langDeuRadioButton
            // 
            this.langDeuRadioButton.AutoSize = true;
            this.langDeuRadioButton.Location = new System.Drawing.Point(68, 4);
            this.langDeuRadioButton.Name = "langDeuRadioButton";
            this.langDeuRadioButton.Size = new System.Drawing.Size(62, 17);
            this.langDeuRadioButton.TabIndex = 6;
            this.langDeuRadioButton.TabStop = true;
            this.langDeuRadioButton.Text = "German";
            this.langDeuRadioButton.UseVisualStyleBackColor = true;
            this.langDeuRadioButton.CheckedChanged += new System.EventHandler(this.langRadioButton_CheckedChanged);
            // 
            // langOtherRadioButton
            // 
            this.langOtherRadioButton.AutoSize = true;
            this.langOtherRadioButton.Location = new System.Drawing.Point(136, 4);
            this.langOtherRadioButton.Name = "langOtherRadioButton";
            this.langOtherRadioButton.Size = new System.Drawing.Size(52, 17);
            this.langOtherRadioButton.TabIndex = 7;
            this.langOtherRadioButton.TabStop = true;
            this.langOtherRadioButton.Text = "other:";
            this.langOtherRadioButton.UseVisualStyleBackColor = true;
            this.langOtherRadioButton.CheckedChanged += new System.EventHandler(this.langRadioButton_CheckedChanged);
            // 
            // LanguageSelectionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.langOtherComboBox);
            this.Controls.Add(this.langEngRadioButton);
            this.Controls.Add(this.langDeuRadioButton);
            this.Controls.Add(this.langOtherRadioButton);
            this.Name = "LanguageSelectionPanel";
            this.Size = new System.Drawing.Size(347, 27);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox langOtherComboBox;
        private System.Windows.Forms.RadioButton langEngRadioButton;
        private System.Windows.Forms.RadioButton langDeuRadioButton;
        private System.Windows.Forms.RadioButton langOtherRadioButton;



    }
}
