namespace AlbeRix.GuiTier
{
    partial class PdfPublicationDlg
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.optionsGroupBox = new System.Windows.Forms.GroupBox();
            this.columnSeparatorGroupBox = new System.Windows.Forms.GroupBox();
            this.hintColumnWidthLabel = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.columnSeparatorVerticalLineWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.columnSeparatorWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.marginsGroupBox = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.marginBottomNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.marginRightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.marginLeftNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.marginTopNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.pageSizeGroupBox = new System.Windows.Forms.GroupBox();
            this.pdfLetterSizeRadioBtn = new System.Windows.Forms.RadioButton();
            this.pdfA4SizeRadioBtn = new System.Windows.Forms.RadioButton();
            this.fontSizeGroupBox = new System.Windows.Forms.GroupBox();
            this.pdfFontsize12RadioBtn = new System.Windows.Forms.RadioButton();
            this.pdfFontsize11RadioBtn = new System.Windows.Forms.RadioButton();
            this.pdfFontsize10RadioBtn = new System.Windows.Forms.RadioButton();
            this.optionsGroupBox.SuspendLayout();
            this.columnSeparatorGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnSeparatorVerticalLineWidthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnSeparatorWidthNumericUpDown)).BeginInit();
            this.marginsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marginBottomNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marginRightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marginLeftNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marginTopNumericUpDown)).BeginInit();
            this.pageSizeGroupBox.SuspendLayout();
            this.fontSizeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(242, 262);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(80, 23);
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(156, 262);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(80, 23);
            this.OkBtn.TabIndex = 4;
            this.OkBtn.Text = "Next";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // optionsGroupBox
            // 
            this.optionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsGroupBox.Controls.Add(this.columnSeparatorGroupBox);
            this.optionsGroupBox.Controls.Add(this.marginsGroupBox);
            this.optionsGroupBox.Controls.Add(this.pageSizeGroupBox);
            this.optionsGroupBox.Controls.Add(this.fontSizeGroupBox);
            this.optionsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.optionsGroupBox.Name = "optionsGroupBox";
            this.optionsGroupBox.Size = new System.Drawing.Size(310, 240);
            this.optionsGroupBox.TabIndex = 3;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = "Options";
            // 
            // columnSeparatorGroupBox
            // 
            this.columnSeparatorGroupBox.Controls.Add(this.hintColumnWidthLabel);
            this.columnSeparatorGroupBox.Controls.Add(this.label14);
            this.columnSeparatorGroupBox.Controls.Add(this.label13);
            this.columnSeparatorGroupBox.Controls.Add(this.label12);
            this.columnSeparatorGroupBox.Controls.Add(this.columnSeparatorVerticalLineWidthNumericUpDown);
            this.columnSeparatorGroupBox.Controls.Add(this.label10);
            this.columnSeparatorGroupBox.Controls.Add(this.label11);
            this.columnSeparatorGroupBox.Controls.Add(this.columnSeparatorWidthNumericUpDown);
            this.columnSeparatorGroupBox.Location = new System.Drawing.Point(6, 176);
            this.columnSeparatorGroupBox.Name = "columnSeparatorGroupBox";
            this.columnSeparatorGroupBox.Size = new System.Drawing.Size(301, 58);
            this.columnSeparatorGroupBox.TabIndex = 5;
            this.columnSeparatorGroupBox.TabStop = false;
            this.columnSeparatorGroupBox.Text = "Column separator";
            // 
            // hintColumnWidthLabel
            // 
            this.hintColumnWidthLabel.AutoSize = true;
            this.hintColumnWidthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hintColumnWidthLabel.ForeColor = System.Drawing.Color.Red;
            this.hintColumnWidthLabel.Location = new System.Drawing.Point(6, 42);
            this.hintColumnWidthLabel.Name = "hintColumnWidthLabel";
            this.hintColumnWidthLabel.Size = new System.Drawing.Size(191, 13);
            this.hintColumnWidthLabel.TabIndex = 13;
            this.hintColumnWidthLabel.Text = "Error: Width < Vertical line width";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(199, 42);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(93, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Use 0,0 for no line";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(130, 21);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(92, 13);
            this.label13.TabIndex = 11;
            this.label13.Text = "Vertical line width:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(269, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(23, 13);
            this.label12.TabIndex = 10;
            this.label12.Text = "mm";
            // 
            // columnSeparatorVerticalLineWidthNumericUpDown
            // 
            this.columnSeparatorVerticalLineWidthNumericUpDown.DecimalPlaces = 1;
            this.columnSeparatorVerticalLineWidthNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.columnSeparatorVerticalLineWidthNumericUpDown.Location = new System.Drawing.Point(225, 19);
            this.columnSeparatorVerticalLineWidthNumericUpDown.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.columnSeparatorVerticalLineWidthNumericUpDown.Name = "columnSeparatorVerticalLineWidthNumericUpDown";
            this.columnSeparatorVerticalLineWidthNumericUpDown.Size = new System.Drawing.Size(43, 20);
            this.columnSeparatorVerticalLineWidthNumericUpDown.TabIndex = 1;
            this.columnSeparatorVerticalLineWidthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnSeparatorVerticalLineWidthNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
            this.columnSeparatorVerticalLineWidthNumericUpDown.ValueChanged += new System.EventHandler(this.ColumnSeparatorVerticalLineWidthNumericUpDown_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(38, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Width:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(89, 21);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "mm";
            // 
            // columnSeparatorWidthNumericUpDown
            // 
            this.columnSeparatorWidthNumericUpDown.DecimalPlaces = 1;
            this.columnSeparatorWidthNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.columnSeparatorWidthNumericUpDown.Location = new System.Drawing.Point(45, 19);
            this.columnSeparatorWidthNumericUpDown.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.columnSeparatorWidthNumericUpDown.Name = "columnSeparatorWidthNumericUpDown";
            this.columnSeparatorWidthNumericUpDown.Size = new System.Drawing.Size(43, 20);
            this.columnSeparatorWidthNumericUpDown.TabIndex = 0;
            this.columnSeparatorWidthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnSeparatorWidthNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.columnSeparatorWidthNumericUpDown.ValueChanged += new System.EventHandler(this.ColumnSeparatorWidthNumericUpDown_ValueChanged);
            // 
            // marginsGroupBox
            // 
            this.marginsGroupBox.Controls.Add(this.label8);
            this.marginsGroupBox.Controls.Add(this.label9);
            this.marginsGroupBox.Controls.Add(this.marginBottomNumericUpDown);
            this.marginsGroupBox.Controls.Add(this.label6);
            this.marginsGroupBox.Controls.Add(this.label7);
            this.marginsGroupBox.Controls.Add(this.marginRightNumericUpDown);
            this.marginsGroupBox.Controls.Add(this.label4);
            this.marginsGroupBox.Controls.Add(this.label5);
            this.marginsGroupBox.Controls.Add(this.marginLeftNumericUpDown);
            this.marginsGroupBox.Controls.Add(this.label3);
            this.marginsGroupBox.Controls.Add(this.label2);
            this.marginsGroupBox.Controls.Add(this.marginTopNumericUpDown);
            this.marginsGroupBox.Location = new System.Drawing.Point(6, 71);
            this.marginsGroupBox.Name = "marginsGroupBox";
            this.marginsGroupBox.Size = new System.Drawing.Size(298, 99);
            this.marginsGroupBox.TabIndex = 2;
            this.marginsGroupBox.TabStop = false;
            this.marginsGroupBox.Text = "Margins";
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(81, 73);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "Bottom:";
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(174, 73);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "mm";
            // 
            // marginBottomNumericUpDown
            // 
            this.marginBottomNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.marginBottomNumericUpDown.DecimalPlaces = 1;
            this.marginBottomNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.marginBottomNumericUpDown.Location = new System.Drawing.Point(125, 71);
            this.marginBottomNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.marginBottomNumericUpDown.Name = "marginBottomNumericUpDown";
            this.marginBottomNumericUpDown.Size = new System.Drawing.Size(48, 20);
            this.marginBottomNumericUpDown.TabIndex = 3;
            this.marginBottomNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marginBottomNumericUpDown.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(184, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Right:";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(269, 47);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "mm";
            // 
            // marginRightNumericUpDown
            // 
            this.marginRightNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.marginRightNumericUpDown.DecimalPlaces = 1;
            this.marginRightNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.marginRightNumericUpDown.Location = new System.Drawing.Point(220, 45);
            this.marginRightNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.marginRightNumericUpDown.Name = "marginRightNumericUpDown";
            this.marginRightNumericUpDown.Size = new System.Drawing.Size(48, 20);
            this.marginRightNumericUpDown.TabIndex = 2;
            this.marginRightNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marginRightNumericUpDown.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Left:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(84, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "mm";
            // 
            // marginLeftNumericUpDown
            // 
            this.marginLeftNumericUpDown.DecimalPlaces = 1;
            this.marginLeftNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.marginLeftNumericUpDown.Location = new System.Drawing.Point(35, 45);
            this.marginLeftNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.marginLeftNumericUpDown.Name = "marginLeftNumericUpDown";
            this.marginLeftNumericUpDown.Size = new System.Drawing.Size(48, 20);
            this.marginLeftNumericUpDown.TabIndex = 1;
            this.marginLeftNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marginLeftNumericUpDown.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(95, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Top:";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(174, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "mm";
            // 
            // marginTopNumericUpDown
            // 
            this.marginTopNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.marginTopNumericUpDown.DecimalPlaces = 1;
            this.marginTopNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.marginTopNumericUpDown.Location = new System.Drawing.Point(125, 19);
            this.marginTopNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.marginTopNumericUpDown.Name = "marginTopNumericUpDown";
            this.marginTopNumericUpDown.Size = new System.Drawing.Size(48, 20);
            this.marginTopNumericUpDown.TabIndex = 0;
            this.marginTopNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marginTopNumericUpDown.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // pageSizeGroupBox
            // 
            this.pageSizeGroupBox.Controls.Add(this.pdfLetterSizeRadioBtn);
            this.pageSizeGroupBox.Controls.Add(this.pdfA4SizeRadioBtn);
            this.pageSizeGroupBox.Location = new System.Drawing.Point(6, 19);
            this.pageSizeGroupBox.Name = "pageSizeGroupBox";
            this.pageSizeGroupBox.Size = new System.Drawing.Size(114, 46);
            this.pageSizeGroupBox.TabIndex = 0;
            this.pageSizeGroupBox.TabStop = false;
            this.pageSizeGroupBox.Text = "Page size";
            // 
            // pdfLetterSizeRadioBtn
            // 
            this.pdfLetterSizeRadioBtn.AutoSize = true;
            this.pdfLetterSizeRadioBtn.Location = new System.Drawing.Point(50, 19);
            this.pdfLetterSizeRadioBtn.Name = "pdfLetterSizeRadioBtn";
            this.pdfLetterSizeRadioBtn.Size = new System.Drawing.Size(52, 17);
            this.pdfLetterSizeRadioBtn.TabIndex = 1;
            this.pdfLetterSizeRadioBtn.Text = "Letter";
            this.pdfLetterSizeRadioBtn.UseVisualStyleBackColor = true;
            // 
            // pdfA4SizeRadioBtn
            // 
            this.pdfA4SizeRadioBtn.AutoSize = true;
            this.pdfA4SizeRadioBtn.Checked = true;
            this.pdfA4SizeRadioBtn.Location = new System.Drawing.Point(6, 19);
            this.pdfA4SizeRadioBtn.Name = "pdfA4SizeRadioBtn";
            this.pdfA4SizeRadioBtn.Size = new System.Drawing.Size(38, 17);
            this.pdfA4SizeRadioBtn.TabIndex = 0;
            this.pdfA4SizeRadioBtn.TabStop = true;
            this.pdfA4SizeRadioBtn.Text = "A4";
            this.pdfA4SizeRadioBtn.UseVisualStyleBackColor = true;
            // 
            // fontSizeGroupBox
            // 
            this.fontSizeGroupBox.Controls.Add(this.pdfFontsize12RadioBtn);
            this.fontSizeGroupBox.Controls.Add(this.pdfFontsize11RadioBtn);
            this.fontSizeGroupBox.Controls.Add(this.pdfFontsize10RadioBtn);
            this.fontSizeGroupBox.Location = new System.Drawing.Point(126, 19);
            this.fontSizeGroupBox.Name = "fontSizeGroupBox";
            this.fontSizeGroupBox.Size = new System.Drawing.Size(142, 46);
            this.fontSizeGroupBox.TabIndex = 1;
            this.fontSizeGroupBox.TabStop = false;
            this.fontSizeGroupBox.Text = "Font size";
            // 
            // pdfFontsize12RadioBtn
            // 
            this.pdfFontsize12RadioBtn.AutoSize = true;
            this.pdfFontsize12RadioBtn.Location = new System.Drawing.Point(92, 19);
            this.pdfFontsize12RadioBtn.Name = "pdfFontsize12RadioBtn";
            this.pdfFontsize12RadioBtn.Size = new System.Drawing.Size(37, 17);
            this.pdfFontsize12RadioBtn.TabIndex = 2;
            this.pdfFontsize12RadioBtn.Text = "12";
            this.pdfFontsize12RadioBtn.UseVisualStyleBackColor = true;
            // 
            // pdfFontsize11RadioBtn
            // 
            this.pdfFontsize11RadioBtn.AutoSize = true;
            this.pdfFontsize11RadioBtn.Location = new System.Drawing.Point(49, 19);
            this.pdfFontsize11RadioBtn.Name = "pdfFontsize11RadioBtn";
            this.pdfFontsize11RadioBtn.Size = new System.Drawing.Size(37, 17);
            this.pdfFontsize11RadioBtn.TabIndex = 1;
            this.pdfFontsize11RadioBtn.Text = "11";
            this.pdfFontsize11RadioBtn.UseVisualStyleBackColor = true;
            // 
            // pdfFontsize10RadioBtn
            // 
            this.pdfFontsize10RadioBtn.AutoSize = true;
            this.pdfFontsize10RadioBtn.Checked = true;
            this.pdfFontsize10RadioBtn.Location = new System.Drawing.Point(6, 19);
            this.pdfFontsize10RadioBtn.Name = "pdfFontsize10RadioBtn";
            this.pdfFontsize10RadioBtn.Size = new System.Drawing.Size(37, 17);
            this.pdfFontsize10RadioBtn.TabIndex = 0;
            this.pdfFontsize10RadioBtn.TabStop = true;
            this.pdfFontsize10RadioBtn.Text = "10";
            this.pdfFontsize10RadioBtn.UseVisualStyleBackColor = true;
            // 
            // PdfPublicationDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 297);
            this.Controls.Add(this.optionsGroupBox);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "PdfPublicationDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generating a PDF document";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PdfPublicationDlg_FormClosing);
            this.Load += new System.EventHandler(this.PdfPublicationDlg_Load);
            this.optionsGroupBox.ResumeLayout(false);
            this.columnSeparatorGroupBox.ResumeLayout(false);
            this.columnSeparatorGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnSeparatorVerticalLineWidthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnSeparatorWidthNumericUpDown)).EndInit();
            this.marginsGroupBox.ResumeLayout(false);
            this.marginsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marginBottomNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marginRightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marginLeftNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marginTopNumericUpDown)).EndInit();
            this.pageSizeGroupBox.ResumeLayout(false);
            this.pageSizeGroupBox.PerformLayout();
            this.fontSizeGroupBox.ResumeLayout(false);
            this.fontSizeGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.GroupBox optionsGroupBox;
        private System.Windows.Forms.GroupBox pageSizeGroupBox;
        private System.Windows.Forms.RadioButton pdfLetterSizeRadioBtn;
        private System.Windows.Forms.RadioButton pdfA4SizeRadioBtn;
        private System.Windows.Forms.GroupBox fontSizeGroupBox;
        private System.Windows.Forms.RadioButton pdfFontsize12RadioBtn;
        private System.Windows.Forms.RadioButton pdfFontsize11RadioBtn;
        private System.Windows.Forms.RadioButton pdfFontsize10RadioBtn;
        private System.Windows.Forms.GroupBox marginsGroupBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown marginBottomNumericUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown marginRightNumericUpDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown marginLeftNumericUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown marginTopNumericUpDown;
        private System.Windows.Forms.GroupBox columnSeparatorGroupBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown columnSeparatorWidthNumericUpDown;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown columnSeparatorVerticalLineWidthNumericUpDown;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label hintColumnWidthLabel;
        private System.Windows.Forms.Label label14;
    }
}
