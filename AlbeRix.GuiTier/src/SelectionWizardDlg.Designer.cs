namespace AlbeRix.GuiTier
{
    partial class SelectionWizardDlg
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

        #region Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionWizardDlg));
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.startWithPanel = new System.Windows.Forms.Panel();
            this.combinationRadioBtn = new System.Windows.Forms.RadioButton();
            this.notSelectionComboBox = new System.Windows.Forms.ComboBox();
            this.notSelectionRadioBtn = new System.Windows.Forms.RadioButton();
            this.selectionComboBox = new System.Windows.Forms.ComboBox();
            this.selectionRadioBtn = new System.Windows.Forms.RadioButton();
            this.knowledgebaseRadioBtn = new System.Windows.Forms.RadioButton();
            this.combinationPanel = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.combinationPictureBox = new System.Windows.Forms.PictureBox();
            this.symmetricDifferenceRadioBtn = new System.Windows.Forms.RadioButton();
            this.intersectionRadioBtn = new System.Windows.Forms.RadioButton();
            this.rightSelectionComboBox = new System.Windows.Forms.ComboBox();
            this.leftSelectionComboBox = new System.Windows.Forms.ComboBox();
            this.unionRadioBtn = new System.Windows.Forms.RadioButton();
            this.differenceRadioBtn = new System.Windows.Forms.RadioButton();
            this.selectionsHintLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.eventTagsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.filterBeginSortingDateMinCheckBox = new System.Windows.Forms.CheckBox();
            this.filterBeginSortingDateMaxCheckBox = new System.Windows.Forms.CheckBox();
            this.filterEndSortingDateMaxCheckBox = new System.Windows.Forms.CheckBox();
            this.filterEndSortingDateMinCheckBox = new System.Windows.Forms.CheckBox();
            this.filterLanguageCheckBox = new System.Windows.Forms.CheckBox();
            this.languageComboBox = new System.Windows.Forms.ComboBox();
            this.filterEventTagsCheckBox = new System.Windows.Forms.CheckBox();
            this.markAllBtn = new System.Windows.Forms.Button();
            this.clearAllBtn = new System.Windows.Forms.Button();
            this.eventTagsHintLabel = new System.Windows.Forms.Label();
            this.selectionLabelHintLabel = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.filterPanel = new System.Windows.Forms.Panel();
            this.endSortingDateMaxEditPanel = new AlbeRix.GuiTier.UserCtrls.MomentOfLowMagnitudeEditPanel();
            this.endSortingDateMinEditPanel = new AlbeRix.GuiTier.UserCtrls.MomentOfLowMagnitudeEditPanel();
            this.beginSortingDateMaxEditPanel = new AlbeRix.GuiTier.UserCtrls.MomentOfLowMagnitudeEditPanel();
            this.beginSortingDateMinEditPanel = new AlbeRix.GuiTier.UserCtrls.MomentOfLowMagnitudeEditPanel();
            this.startWithPanel.SuspendLayout();
            this.combinationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.combinationPictureBox)).BeginInit();
            this.filterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(772, 741);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(80, 23);
            this.CancelBtn.TabIndex = 30;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(686, 741);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(80, 23);
            this.OkBtn.TabIndex = 29;
            this.OkBtn.Text = "Create";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Selection label:";
            // 
            // labelTextBox
            // 
            this.labelTextBox.Location = new System.Drawing.Point(97, 12);
            this.labelTextBox.Name = "labelTextBox";
            this.labelTextBox.Size = new System.Drawing.Size(323, 20);
            this.labelTextBox.TabIndex = 0;
            this.labelTextBox.TextChanged += new System.EventHandler(this.LabelTextBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Start with ...";
            // 
            // startWithPanel
            // 
            this.startWithPanel.Controls.Add(this.combinationRadioBtn);
            this.startWithPanel.Controls.Add(this.notSelectionComboBox);
            this.startWithPanel.Controls.Add(this.notSelectionRadioBtn);
            this.startWithPanel.Controls.Add(this.selectionComboBox);
            this.startWithPanel.Controls.Add(this.selectionRadioBtn);
            this.startWithPanel.Controls.Add(this.knowledgebaseRadioBtn);
            this.startWithPanel.Controls.Add(this.combinationPanel);
            this.startWithPanel.Location = new System.Drawing.Point(15, 57);
            this.startWithPanel.Name = "startWithPanel";
            this.startWithPanel.Size = new System.Drawing.Size(405, 273);
            this.startWithPanel.TabIndex = 1;
            // 
            // combinationRadioBtn
            // 
            this.combinationRadioBtn.AutoSize = true;
            this.combinationRadioBtn.Location = new System.Drawing.Point(3, 86);
            this.combinationRadioBtn.Name = "combinationRadioBtn";
            this.combinationRadioBtn.Size = new System.Drawing.Size(229, 17);
            this.combinationRadioBtn.TabIndex = 7;
            this.combinationRadioBtn.Text = "the following combination of two selections:";
            this.combinationRadioBtn.UseVisualStyleBackColor = true;
            this.combinationRadioBtn.CheckedChanged += new System.EventHandler(this.CombinationRadioBtn_CheckedChanged);
            // 
            // notSelectionComboBox
            // 
            this.notSelectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.notSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.notSelectionComboBox.FormattingEnabled = true;
            this.notSelectionComboBox.Location = new System.Drawing.Point(147, 58);
            this.notSelectionComboBox.Name = "notSelectionComboBox";
            this.notSelectionComboBox.Size = new System.Drawing.Size(255, 21);
            this.notSelectionComboBox.TabIndex = 6;
            // 
            // notSelectionRadioBtn
            // 
            this.notSelectionRadioBtn.AutoSize = true;
            this.notSelectionRadioBtn.Location = new System.Drawing.Point(3, 59);
            this.notSelectionRadioBtn.Name = "notSelectionRadioBtn";
            this.notSelectionRadioBtn.Size = new System.Drawing.Size(144, 17);
            this.notSelectionRadioBtn.TabIndex = 5;
            this.notSelectionRadioBtn.Text = "all events not in selection";
            this.notSelectionRadioBtn.UseVisualStyleBackColor = true;
            this.notSelectionRadioBtn.CheckedChanged += new System.EventHandler(this.NotSelectionRadioBtn_CheckedChanged);
            // 
            // selectionComboBox
            // 
            this.selectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectionComboBox.FormattingEnabled = true;
            this.selectionComboBox.Location = new System.Drawing.Point(147, 31);
            this.selectionComboBox.Name = "selectionComboBox";
            this.selectionComboBox.Size = new System.Drawing.Size(255, 21);
            this.selectionComboBox.TabIndex = 4;
            // 
            // selectionRadioBtn
            // 
            this.selectionRadioBtn.AutoSize = true;
            this.selectionRadioBtn.Location = new System.Drawing.Point(3, 32);
            this.selectionRadioBtn.Name = "selectionRadioBtn";
            this.selectionRadioBtn.Size = new System.Drawing.Size(126, 17);
            this.selectionRadioBtn.TabIndex = 3;
            this.selectionRadioBtn.Text = "all events in selection";
            this.selectionRadioBtn.UseVisualStyleBackColor = true;
            this.selectionRadioBtn.Click += new System.EventHandler(this.SelectionRadioBtn_Click);
            // 
            // knowledgebaseRadioBtn
            // 
            this.knowledgebaseRadioBtn.AutoSize = true;
            this.knowledgebaseRadioBtn.Checked = true;
            this.knowledgebaseRadioBtn.Location = new System.Drawing.Point(3, 5);
            this.knowledgebaseRadioBtn.Name = "knowledgebaseRadioBtn";
            this.knowledgebaseRadioBtn.Size = new System.Drawing.Size(180, 17);
            this.knowledgebaseRadioBtn.TabIndex = 2;
            this.knowledgebaseRadioBtn.TabStop = true;
            this.knowledgebaseRadioBtn.Text = "all events in the knowledgebase.";
            this.knowledgebaseRadioBtn.UseVisualStyleBackColor = true;
            this.knowledgebaseRadioBtn.Click += new System.EventHandler(this.KnowledgebaseRadioBtn_Click);
            // 
            // combinationPanel
            // 
            this.combinationPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.combinationPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.combinationPanel.Controls.Add(this.label5);
            this.combinationPanel.Controls.Add(this.label3);
            this.combinationPanel.Controls.Add(this.combinationPictureBox);
            this.combinationPanel.Controls.Add(this.symmetricDifferenceRadioBtn);
            this.combinationPanel.Controls.Add(this.intersectionRadioBtn);
            this.combinationPanel.Controls.Add(this.rightSelectionComboBox);
            this.combinationPanel.Controls.Add(this.leftSelectionComboBox);
            this.combinationPanel.Controls.Add(this.unionRadioBtn);
            this.combinationPanel.Controls.Add(this.differenceRadioBtn);
            this.combinationPanel.Location = new System.Drawing.Point(20, 109);
            this.combinationPanel.Name = "combinationPanel";
            this.combinationPanel.Size = new System.Drawing.Size(379, 161);
            this.combinationPanel.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(247, 119);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 38;
            this.label5.Text = "Right selection";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(59, 119);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "Left selection";
            // 
            // combinationPictureBox
            // 
            this.combinationPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.combinationPictureBox.Location = new System.Drawing.Point(127, 26);
            this.combinationPictureBox.Name = "combinationPictureBox";
            this.combinationPictureBox.Size = new System.Drawing.Size(123, 90);
            this.combinationPictureBox.TabIndex = 36;
            this.combinationPictureBox.TabStop = false;
            // 
            // symmetricDifferenceRadioBtn
            // 
            this.symmetricDifferenceRadioBtn.AutoSize = true;
            this.symmetricDifferenceRadioBtn.Location = new System.Drawing.Point(253, 3);
            this.symmetricDifferenceRadioBtn.Name = "symmetricDifferenceRadioBtn";
            this.symmetricDifferenceRadioBtn.Size = new System.Drawing.Size(121, 17);
            this.symmetricDifferenceRadioBtn.TabIndex = 35;
            this.symmetricDifferenceRadioBtn.Text = "symmetric difference";
            this.symmetricDifferenceRadioBtn.UseVisualStyleBackColor = true;
            this.symmetricDifferenceRadioBtn.CheckedChanged += new System.EventHandler(this.SymmetricDifferenceRadioBtn_CheckedChanged);
            // 
            // intersectionRadioBtn
            // 
            this.intersectionRadioBtn.AutoSize = true;
            this.intersectionRadioBtn.Location = new System.Drawing.Point(70, 3);
            this.intersectionRadioBtn.Name = "intersectionRadioBtn";
            this.intersectionRadioBtn.Size = new System.Drawing.Size(79, 17);
            this.intersectionRadioBtn.TabIndex = 34;
            this.intersectionRadioBtn.Text = "intersection";
            this.intersectionRadioBtn.UseVisualStyleBackColor = true;
            this.intersectionRadioBtn.CheckedChanged += new System.EventHandler(this.IntersectionRadioBtn_CheckedChanged);
            // 
            // rightSelectionComboBox
            // 
            this.rightSelectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rightSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rightSelectionComboBox.FormattingEnabled = true;
            this.rightSelectionComboBox.Location = new System.Drawing.Point(194, 135);
            this.rightSelectionComboBox.Name = "rightSelectionComboBox";
            this.rightSelectionComboBox.Size = new System.Drawing.Size(180, 21);
            this.rightSelectionComboBox.TabIndex = 9;
            this.rightSelectionComboBox.SelectedIndexChanged += new System.EventHandler(this.RightSelectionComboBox_SelectedIndexChanged);
            // 
            // leftSelectionComboBox
            // 
            this.leftSelectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.leftSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.leftSelectionComboBox.FormattingEnabled = true;
            this.leftSelectionComboBox.Location = new System.Drawing.Point(3, 135);
            this.leftSelectionComboBox.Name = "leftSelectionComboBox";
            this.leftSelectionComboBox.Size = new System.Drawing.Size(180, 21);
            this.leftSelectionComboBox.TabIndex = 7;
            this.leftSelectionComboBox.SelectedIndexChanged += new System.EventHandler(this.LeftSelectionComboBox_SelectedIndexChanged);
            // 
            // unionRadioBtn
            // 
            this.unionRadioBtn.AutoSize = true;
            this.unionRadioBtn.Checked = true;
            this.unionRadioBtn.Location = new System.Drawing.Point(3, 3);
            this.unionRadioBtn.Name = "unionRadioBtn";
            this.unionRadioBtn.Size = new System.Drawing.Size(51, 17);
            this.unionRadioBtn.TabIndex = 6;
            this.unionRadioBtn.TabStop = true;
            this.unionRadioBtn.Text = "union";
            this.unionRadioBtn.UseVisualStyleBackColor = true;
            this.unionRadioBtn.CheckedChanged += new System.EventHandler(this.UnionRadioBtn_CheckedChanged);
            // 
            // differenceRadioBtn
            // 
            this.differenceRadioBtn.AutoSize = true;
            this.differenceRadioBtn.Location = new System.Drawing.Point(165, 3);
            this.differenceRadioBtn.Name = "differenceRadioBtn";
            this.differenceRadioBtn.Size = new System.Drawing.Size(72, 17);
            this.differenceRadioBtn.TabIndex = 8;
            this.differenceRadioBtn.Text = "difference";
            this.differenceRadioBtn.UseVisualStyleBackColor = true;
            this.differenceRadioBtn.CheckedChanged += new System.EventHandler(this.DifferenceSelectionRadioBtn_CheckedChanged);
            // 
            // selectionsHintLabel
            // 
            this.selectionsHintLabel.AutoSize = true;
            this.selectionsHintLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectionsHintLabel.ForeColor = System.Drawing.Color.Red;
            this.selectionsHintLabel.Location = new System.Drawing.Point(239, 333);
            this.selectionsHintLabel.Name = "selectionsHintLabel";
            this.selectionsHintLabel.Size = new System.Drawing.Size(180, 13);
            this.selectionsHintLabel.TabIndex = 33;
            this.selectionsHintLabel.Text = "The two selections must be different.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(432, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Filters:";
            // 
            // eventTagsCheckedListBox
            // 
            this.eventTagsCheckedListBox.CheckOnClick = true;
            this.eventTagsCheckedListBox.FormattingEnabled = true;
            this.eventTagsCheckedListBox.Location = new System.Drawing.Point(21, 543);
            this.eventTagsCheckedListBox.Name = "eventTagsCheckedListBox";
            this.eventTagsCheckedListBox.Size = new System.Drawing.Size(393, 139);
            this.eventTagsCheckedListBox.Sorted = true;
            this.eventTagsCheckedListBox.TabIndex = 22;
            this.eventTagsCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.EventTagsCheckedListBox_ItemCheck);
            // 
            // filterBeginSortingDateMinCheckBox
            // 
            this.filterBeginSortingDateMinCheckBox.AutoSize = true;
            this.filterBeginSortingDateMinCheckBox.Location = new System.Drawing.Point(3, 32);
            this.filterBeginSortingDateMinCheckBox.Name = "filterBeginSortingDateMinCheckBox";
            this.filterBeginSortingDateMinCheckBox.Size = new System.Drawing.Size(166, 17);
            this.filterBeginSortingDateMinCheckBox.TabIndex = 13;
            this.filterBeginSortingDateMinCheckBox.Text = "Begin sorting date must be >=";
            this.filterBeginSortingDateMinCheckBox.UseVisualStyleBackColor = true;
            this.filterBeginSortingDateMinCheckBox.CheckedChanged += new System.EventHandler(this.FilterBeginDateMinCheckBox_CheckedChanged);
            // 
            // filterBeginSortingDateMaxCheckBox
            // 
            this.filterBeginSortingDateMaxCheckBox.AutoSize = true;
            this.filterBeginSortingDateMaxCheckBox.Location = new System.Drawing.Point(3, 154);
            this.filterBeginSortingDateMaxCheckBox.Name = "filterBeginSortingDateMaxCheckBox";
            this.filterBeginSortingDateMaxCheckBox.Size = new System.Drawing.Size(166, 17);
            this.filterBeginSortingDateMaxCheckBox.TabIndex = 15;
            this.filterBeginSortingDateMaxCheckBox.Text = "Begin sorting date must be <=";
            this.filterBeginSortingDateMaxCheckBox.UseVisualStyleBackColor = true;
            this.filterBeginSortingDateMaxCheckBox.CheckedChanged += new System.EventHandler(this.FilterBeginDateMaxCheckBox_CheckedChanged);
            // 
            // filterEndSortingDateMaxCheckBox
            // 
            this.filterEndSortingDateMaxCheckBox.AutoSize = true;
            this.filterEndSortingDateMaxCheckBox.Location = new System.Drawing.Point(3, 398);
            this.filterEndSortingDateMaxCheckBox.Name = "filterEndSortingDateMaxCheckBox";
            this.filterEndSortingDateMaxCheckBox.Size = new System.Drawing.Size(158, 17);
            this.filterEndSortingDateMaxCheckBox.TabIndex = 19;
            this.filterEndSortingDateMaxCheckBox.Text = "End sorting date must be <=";
            this.filterEndSortingDateMaxCheckBox.UseVisualStyleBackColor = true;
            this.filterEndSortingDateMaxCheckBox.CheckedChanged += new System.EventHandler(this.FilterEndDateMaxCheckBox_CheckedChanged);
            // 
            // filterEndSortingDateMinCheckBox
            // 
            this.filterEndSortingDateMinCheckBox.AutoSize = true;
            this.filterEndSortingDateMinCheckBox.Location = new System.Drawing.Point(3, 276);
            this.filterEndSortingDateMinCheckBox.Name = "filterEndSortingDateMinCheckBox";
            this.filterEndSortingDateMinCheckBox.Size = new System.Drawing.Size(158, 17);
            this.filterEndSortingDateMinCheckBox.TabIndex = 17;
            this.filterEndSortingDateMinCheckBox.Text = "End sorting date must be >=";
            this.filterEndSortingDateMinCheckBox.UseVisualStyleBackColor = true;
            this.filterEndSortingDateMinCheckBox.CheckedChanged += new System.EventHandler(this.FilterEndDateMinCheckBox_CheckedChanged);
            // 
            // filterLanguageCheckBox
            // 
            this.filterLanguageCheckBox.AutoSize = true;
            this.filterLanguageCheckBox.Location = new System.Drawing.Point(3, 6);
            this.filterLanguageCheckBox.Name = "filterLanguageCheckBox";
            this.filterLanguageCheckBox.Size = new System.Drawing.Size(190, 17);
            this.filterLanguageCheckBox.TabIndex = 11;
            this.filterLanguageCheckBox.Text = "Include only events with language ";
            this.filterLanguageCheckBox.UseVisualStyleBackColor = true;
            this.filterLanguageCheckBox.CheckedChanged += new System.EventHandler(this.FilterLanguageCheckBox_CheckedChanged);
            // 
            // languageComboBox
            // 
            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.FormattingEnabled = true;
            this.languageComboBox.Location = new System.Drawing.Point(195, 4);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new System.Drawing.Size(219, 21);
            this.languageComboBox.TabIndex = 12;
            // 
            // filterEventTagsCheckBox
            // 
            this.filterEventTagsCheckBox.AutoSize = true;
            this.filterEventTagsCheckBox.Location = new System.Drawing.Point(3, 520);
            this.filterEventTagsCheckBox.Name = "filterEventTagsCheckBox";
            this.filterEventTagsCheckBox.Size = new System.Drawing.Size(298, 17);
            this.filterEventTagsCheckBox.TabIndex = 21;
            this.filterEventTagsCheckBox.Text = "Include only events with at least one of the following tags:";
            this.filterEventTagsCheckBox.UseVisualStyleBackColor = true;
            this.filterEventTagsCheckBox.CheckedChanged += new System.EventHandler(this.FilterTagsCheckBox_CheckedChanged);
            // 
            // markAllBtn
            // 
            this.markAllBtn.Location = new System.Drawing.Point(21, 688);
            this.markAllBtn.Name = "markAllBtn";
            this.markAllBtn.Size = new System.Drawing.Size(55, 23);
            this.markAllBtn.TabIndex = 23;
            this.markAllBtn.Text = "Mark all";
            this.markAllBtn.UseVisualStyleBackColor = true;
            this.markAllBtn.Click += new System.EventHandler(this.MarkAllBtn_Click);
            // 
            // clearAllBtn
            // 
            this.clearAllBtn.Location = new System.Drawing.Point(82, 688);
            this.clearAllBtn.Name = "clearAllBtn";
            this.clearAllBtn.Size = new System.Drawing.Size(55, 23);
            this.clearAllBtn.TabIndex = 24;
            this.clearAllBtn.Text = "Clear all";
            this.clearAllBtn.UseVisualStyleBackColor = true;
            this.clearAllBtn.Click += new System.EventHandler(this.ClearAllBtn_Click);
            // 
            // eventTagsHintLabel
            // 
            this.eventTagsHintLabel.AutoSize = true;
            this.eventTagsHintLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eventTagsHintLabel.ForeColor = System.Drawing.Color.Red;
            this.eventTagsHintLabel.Location = new System.Drawing.Point(151, 685);
            this.eventTagsHintLabel.Name = "eventTagsHintLabel";
            this.eventTagsHintLabel.Size = new System.Drawing.Size(263, 13);
            this.eventTagsHintLabel.TabIndex = 31;
            this.eventTagsHintLabel.Text = "If this filter is active, at least one tag must be checked.";
            // 
            // selectionLabelHintLabel
            // 
            this.selectionLabelHintLabel.AutoSize = true;
            this.selectionLabelHintLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectionLabelHintLabel.ForeColor = System.Drawing.Color.Red;
            this.selectionLabelHintLabel.Location = new System.Drawing.Point(282, 35);
            this.selectionLabelHintLabel.Name = "selectionLabelHintLabel";
            this.selectionLabelHintLabel.Size = new System.Drawing.Size(138, 13);
            this.selectionLabelHintLabel.TabIndex = 32;
            this.selectionLabelHintLabel.Text = "A selection label is required.";
            // 
            // imageList
            // 
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.Add("Union.png", new System.Drawing.Bitmap(16, 16));
            this.imageList.Images.Add("Intersection.png", new System.Drawing.Bitmap(16, 16));
            this.imageList.Images.Add("Difference.png", new System.Drawing.Bitmap(16, 16));
            this.imageList.Images.Add("SymmetricDifference.png", new System.Drawing.Bitmap(16, 16));
            // 
            // filterPanel
            // 
            this.filterPanel.Controls.Add(this.endSortingDateMaxEditPanel);
            this.filterPanel.Controls.Add(this.endSortingDateMinEditPanel);
            this.filterPanel.Controls.Add(this.beginSortingDateMaxEditPanel);
            this.filterPanel.Controls.Add(this.beginSortingDateMinEditPanel);
            this.filterPanel.Controls.Add(this.filterLanguageCheckBox);
            this.filterPanel.Controls.Add(this.eventTagsCheckedListBox);
            this.filterPanel.Controls.Add(this.eventTagsHintLabel);
            this.filterPanel.Controls.Add(this.filterBeginSortingDateMinCheckBox);
            this.filterPanel.Controls.Add(this.clearAllBtn);
            this.filterPanel.Controls.Add(this.markAllBtn);
            this.filterPanel.Controls.Add(this.filterEventTagsCheckBox);
            this.filterPanel.Controls.Add(this.filterBeginSortingDateMaxCheckBox);
            this.filterPanel.Controls.Add(this.filterEndSortingDateMinCheckBox);
            this.filterPanel.Controls.Add(this.languageComboBox);
            this.filterPanel.Controls.Add(this.filterEndSortingDateMaxCheckBox);
            this.filterPanel.Location = new System.Drawing.Point(435, 25);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new System.Drawing.Size(417, 714);
            this.filterPanel.TabIndex = 10;
            // 
            // endSortingDateMaxEditPanel
            // 
            this.endSortingDateMaxEditPanel.Location = new System.Drawing.Point(21, 421);
            this.endSortingDateMaxEditPanel.Name = "endSortingDateMaxEditPanel";
            this.endSortingDateMaxEditPanel.Size = new System.Drawing.Size(320, 93);
            this.endSortingDateMaxEditPanel.TabIndex = 20;
            this.endSortingDateMaxEditPanel.ValueChanged += new System.EventHandler(this.EndSortingDateMaxEditPanel_ValueChanged);
            // 
            // endSortingDateMinEditPanel
            // 
            this.endSortingDateMinEditPanel.Location = new System.Drawing.Point(21, 299);
            this.endSortingDateMinEditPanel.Name = "endSortingDateMinEditPanel";
            this.endSortingDateMinEditPanel.Size = new System.Drawing.Size(320, 93);
            this.endSortingDateMinEditPanel.TabIndex = 18;
            this.endSortingDateMinEditPanel.ValueChanged += new System.EventHandler(this.EndSortingDateMinEditPanel_ValueChanged);
            // 
            // beginSortingDateMaxEditPanel
            // 
            this.beginSortingDateMaxEditPanel.Location = new System.Drawing.Point(21, 177);
            this.beginSortingDateMaxEditPanel.Name = "beginSortingDateMaxEditPanel";
            this.beginSortingDateMaxEditPanel.Size = new System.Drawing.Size(320, 93);
            this.beginSortingDateMaxEditPanel.TabIndex = 16;
            this.beginSortingDateMaxEditPanel.ValueChanged += new System.EventHandler(this.BeginSortingDateMaxEditPanel_ValueChanged);
            // 
            // beginSortingDateMinEditPanel
            // 
            this.beginSortingDateMinEditPanel.Location = new System.Drawing.Point(21, 55);
            this.beginSortingDateMinEditPanel.Name = "beginSortingDateMinEditPanel";
            this.beginSortingDateMinEditPanel.Size = new System.Drawing.Size(320, 93);
            this.beginSortingDateMinEditPanel.TabIndex = 14;
            this.beginSortingDateMinEditPanel.ValueChanged += new System.EventHandler(this.BeginSortingDateMinEditPanel_ValueChanged);
            // 
            // SelectionWizardDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 776);
            this.Controls.Add(this.filterPanel);
            this.Controls.Add(this.selectionLabelHintLabel);
            this.Controls.Add(this.selectionsHintLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.startWithPanel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SelectionWizardDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selection Wizard";
            this.Shown += new System.EventHandler(this.SelectionWizardDlg_Shown);
            this.startWithPanel.ResumeLayout(false);
            this.startWithPanel.PerformLayout();
            this.combinationPanel.ResumeLayout(false);
            this.combinationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.combinationPictureBox)).EndInit();
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox labelTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel startWithPanel;
        private System.Windows.Forms.RadioButton selectionRadioBtn;
        private System.Windows.Forms.RadioButton knowledgebaseRadioBtn;
        private System.Windows.Forms.Panel combinationPanel;
        private System.Windows.Forms.RadioButton unionRadioBtn;
        private System.Windows.Forms.RadioButton differenceRadioBtn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckedListBox eventTagsCheckedListBox;
        private System.Windows.Forms.CheckBox filterBeginSortingDateMinCheckBox;
        private System.Windows.Forms.ComboBox selectionComboBox;
        private System.Windows.Forms.ComboBox rightSelectionComboBox;
        private System.Windows.Forms.ComboBox leftSelectionComboBox;
        private System.Windows.Forms.CheckBox filterBeginSortingDateMaxCheckBox;
        private System.Windows.Forms.CheckBox filterEndSortingDateMaxCheckBox;
        private System.Windows.Forms.CheckBox filterEndSortingDateMinCheckBox;
        private System.Windows.Forms.CheckBox filterLanguageCheckBox;
        private System.Windows.Forms.ComboBox languageComboBox;
        private System.Windows.Forms.CheckBox filterEventTagsCheckBox;
        private System.Windows.Forms.Button markAllBtn;
        private System.Windows.Forms.Button clearAllBtn;
        private System.Windows.Forms.Label eventTagsHintLabel;
        private System.Windows.Forms.Label selectionLabelHintLabel;
        private System.Windows.Forms.Label selectionsHintLabel;
        private System.Windows.Forms.RadioButton combinationRadioBtn;
        private System.Windows.Forms.ComboBox notSelectionComboBox;
        private System.Windows.Forms.RadioButton notSelectionRadioBtn;
        private System.Windows.Forms.PictureBox combinationPictureBox;
        private System.Windows.Forms.RadioButton symmetricDifferenceRadioBtn;
        private System.Windows.Forms.RadioButton intersectionRadioBtn;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Panel filterPanel;
        private GuiTier.UserCtrls.MomentOfLowMagnitudeEditPanel beginSortingDateMinEditPanel;
        private GuiTier.UserCtrls.MomentOfLowMagnitudeEditPanel endSortingDateMaxEditPanel;
        private GuiTier.UserCtrls.MomentOfLowMagnitudeEditPanel endSortingDateMinEditPanel;
        private GuiTier.UserCtrls.MomentOfLowMagnitudeEditPanel beginSortingDateMaxEditPanel;
    }
}
