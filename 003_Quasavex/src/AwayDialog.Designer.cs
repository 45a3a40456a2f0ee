namespace Quasavex
{
    partial class AwayDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label2 = new System.Windows.Forms.Label();
            this.awayGroupBox = new System.Windows.Forms.GroupBox();
            this.awayNotesText = new System.Windows.Forms.TextBox();
            this.awayNotes = new System.Windows.Forms.CheckBox();
            this.awaySave = new System.Windows.Forms.RadioButton();
            this.awayDiscard = new System.Windows.Forms.RadioButton();
            this.awayTaskAdd = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.awayProfileAdd = new System.Windows.Forms.Button();
            this.awayProfile = new System.Windows.Forms.ComboBox();
            this.resumeGroupBox = new System.Windows.Forms.GroupBox();
            this.resumeAway = new System.Windows.Forms.RadioButton();
            this.resumeAutopilotProfile = new System.Windows.Forms.ComboBox();
            this.opResumeAutopilot = new System.Windows.Forms.RadioButton();
            this.resumeSpecific = new System.Windows.Forms.RadioButton();
            this.resumeNot = new System.Windows.Forms.RadioButton();
            this.resumeTaskAdd = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.resumeProfileAdd = new System.Windows.Forms.Button();
            this.resumeProfile = new System.Windows.Forms.ComboBox();
            this.ok = new System.Windows.Forms.Button();
            this.noAwayUntimed = new System.Windows.Forms.CheckBox();
            this.neverAgain = new System.Windows.Forms.CheckBox();
            this.resetTimer = new System.Windows.Forms.Timer(this.components);
            this.validator = new System.Windows.Forms.ToolTip(this.components);
            this.whenYouLeft = new System.Windows.Forms.Label();
            this.neverAgainToday = new System.Windows.Forms.RadioButton();
            this.neverAgainEver = new System.Windows.Forms.RadioButton();
            this.contextMenuRTTA = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.awayRecentlyTimedTasks = new System.Windows.Forms.PictureBox();
            this.resumeRecentlyTimedTasks = new System.Windows.Forms.PictureBox();
            this.contextMenuRTTR = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resumeTask = new CustomComboBox();
            this.awayTask = new CustomComboBox();
            this.awayGroupBox.SuspendLayout();
            this.resumeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.awayRecentlyTimedTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resumeRecentlyTimedTasks)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(299, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Could you spare a moment to help me account for your time?";
            // 
            // awayGroupBox
            // 
            this.awayGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.awayGroupBox.Controls.Add(this.awayNotesText);
            this.awayGroupBox.Controls.Add(this.awayNotes);
            this.awayGroupBox.Controls.Add(this.awayRecentlyTimedTasks);
            this.awayGroupBox.Controls.Add(this.awayTask);
            this.awayGroupBox.Controls.Add(this.awaySave);
            this.awayGroupBox.Controls.Add(this.awayDiscard);
            this.awayGroupBox.Controls.Add(this.awayTaskAdd);
            this.awayGroupBox.Controls.Add(this.label5);
            this.awayGroupBox.Controls.Add(this.awayProfileAdd);
            this.awayGroupBox.Controls.Add(this.awayProfile);
            this.awayGroupBox.Location = new System.Drawing.Point(12, 49);
            this.awayGroupBox.Name = "awayGroupBox";
            this.awayGroupBox.Size = new System.Drawing.Size(465, 159);
            this.awayGroupBox.TabIndex = 1;
            this.awayGroupBox.TabStop = false;
            this.awayGroupBox.Text = "What were you doing while you were gone for {0}?";
            // 
            // awayNotesText
            // 
            this.awayNotesText.Enabled = false;
            this.awayNotesText.Location = new System.Drawing.Point(63, 93);
            this.awayNotesText.Multiline = true;
            this.awayNotesText.Name = "awayNotesText";
            this.awayNotesText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.awayNotesText.Size = new System.Drawing.Size(396, 59);
            this.awayNotesText.TabIndex = 8;
            // 
            // awayNotes
            // 
            this.awayNotes.AutoSize = true;
            this.awayNotes.Location = new System.Drawing.Point(63, 70);
            this.awayNotes.Name = "awayNotes";
            this.awayNotes.Size = new System.Drawing.Size(327, 17);
            this.awayNotes.TabIndex = 7;
            this.awayNotes.Text = "Place some notes in the time segment for the time I was away:";
            this.awayNotes.UseVisualStyleBackColor = true;
            this.awayNotes.CheckedChanged += new System.EventHandler(this.awayNotes_CheckedChanged);
            // 
            // awaySave
            // 
            this.awaySave.AutoSize = true;
            this.awaySave.Location = new System.Drawing.Point(6, 44);
            this.awaySave.Name = "awaySave";
            this.awaySave.Size = new System.Drawing.Size(51, 17);
            this.awaySave.TabIndex = 2;
            this.awaySave.Text = "Task:";
            this.awaySave.UseVisualStyleBackColor = true;
            this.awaySave.CheckedChanged += new System.EventHandler(this.awaySave_CheckedChanged);
            // 
            // awayDiscard
            // 
            this.awayDiscard.AutoSize = true;
            this.awayDiscard.Checked = true;
            this.awayDiscard.Location = new System.Drawing.Point(6, 20);
            this.awayDiscard.Name = "awayDiscard";
            this.awayDiscard.Size = new System.Drawing.Size(275, 17);
            this.awayDiscard.TabIndex = 1;
            this.awayDiscard.TabStop = true;
            this.awayDiscard.Text = "Nothing you should be concerned about, Grindstone";
            this.awayDiscard.UseVisualStyleBackColor = true;
            this.awayDiscard.CheckedChanged += new System.EventHandler(this.awayDiscard_CheckedChanged);
            // 
            // awayTaskAdd
            // 
            this.awayTaskAdd.Location = new System.Drawing.Point(438, 42);
            this.awayTaskAdd.Name = "awayTaskAdd";
            this.awayTaskAdd.Size = new System.Drawing.Size(21, 21);
            this.awayTaskAdd.TabIndex = 6;
            this.awayTaskAdd.Text = "+";
            this.awayTaskAdd.UseVisualStyleBackColor = true;
            this.awayTaskAdd.Visible = false;
            this.awayTaskAdd.Click += new System.EventHandler(this.awayTaskAdd_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(235, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Task:";
            this.label5.Visible = false;
            // 
            // awayProfileAdd
            // 
            this.awayProfileAdd.Location = new System.Drawing.Point(199, 42);
            this.awayProfileAdd.Name = "awayProfileAdd";
            this.awayProfileAdd.Size = new System.Drawing.Size(21, 21);
            this.awayProfileAdd.TabIndex = 4;
            this.awayProfileAdd.Text = "+";
            this.awayProfileAdd.UseVisualStyleBackColor = true;
            this.awayProfileAdd.Visible = false;
            this.awayProfileAdd.Click += new System.EventHandler(this.awayProfileAdd_Click);
            // 
            // awayProfile
            // 
            this.awayProfile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.awayProfile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.awayProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.awayProfile.FormattingEnabled = true;
            this.awayProfile.Location = new System.Drawing.Point(71, 43);
            this.awayProfile.Name = "awayProfile";
            this.awayProfile.Size = new System.Drawing.Size(122, 21);
            this.awayProfile.TabIndex = 3;
            this.awayProfile.Visible = false;
            this.awayProfile.SelectedIndexChanged += new System.EventHandler(this.awayProfile_SelectedIndexChanged);
            // 
            // resumeGroupBox
            // 
            this.resumeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.resumeGroupBox.Controls.Add(this.resumeAway);
            this.resumeGroupBox.Controls.Add(this.resumeAutopilotProfile);
            this.resumeGroupBox.Controls.Add(this.resumeRecentlyTimedTasks);
            this.resumeGroupBox.Controls.Add(this.opResumeAutopilot);
            this.resumeGroupBox.Controls.Add(this.resumeTask);
            this.resumeGroupBox.Controls.Add(this.resumeSpecific);
            this.resumeGroupBox.Controls.Add(this.resumeNot);
            this.resumeGroupBox.Controls.Add(this.resumeTaskAdd);
            this.resumeGroupBox.Controls.Add(this.label6);
            this.resumeGroupBox.Controls.Add(this.resumeProfileAdd);
            this.resumeGroupBox.Controls.Add(this.resumeProfile);
            this.resumeGroupBox.Location = new System.Drawing.Point(12, 214);
            this.resumeGroupBox.Name = "resumeGroupBox";
            this.resumeGroupBox.Size = new System.Drawing.Size(465, 122);
            this.resumeGroupBox.TabIndex = 7;
            this.resumeGroupBox.TabStop = false;
            this.resumeGroupBox.Text = "What are you about to start working on now?";
            // 
            // resumeAway
            // 
            this.resumeAway.AutoSize = true;
            this.resumeAway.Enabled = false;
            this.resumeAway.Location = new System.Drawing.Point(6, 43);
            this.resumeAway.Name = "resumeAway";
            this.resumeAway.Size = new System.Drawing.Size(285, 17);
            this.resumeAway.TabIndex = 16;
            this.resumeAway.TabStop = true;
            this.resumeAway.Text = "Continue timing the task I was working on while away.";
            this.resumeAway.UseVisualStyleBackColor = true;
            // 
            // resumeAutopilotProfile
            // 
            this.resumeAutopilotProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resumeAutopilotProfile.Enabled = false;
            this.resumeAutopilotProfile.FormattingEnabled = true;
            this.resumeAutopilotProfile.Location = new System.Drawing.Point(187, 94);
            this.resumeAutopilotProfile.Name = "resumeAutopilotProfile";
            this.resumeAutopilotProfile.Size = new System.Drawing.Size(272, 21);
            this.resumeAutopilotProfile.TabIndex = 15;
            // 
            // opResumeAutopilot
            // 
            this.opResumeAutopilot.AutoSize = true;
            this.opResumeAutopilot.Location = new System.Drawing.Point(6, 95);
            this.opResumeAutopilot.Name = "opResumeAutopilot";
            this.opResumeAutopilot.Size = new System.Drawing.Size(175, 17);
            this.opResumeAutopilot.TabIndex = 14;
            this.opResumeAutopilot.Text = "Engage Autopilot using profile: ";
            this.opResumeAutopilot.UseVisualStyleBackColor = true;
            this.opResumeAutopilot.CheckedChanged += new System.EventHandler(this.opResumeAutopilot_CheckedChanged);
            // 
            // resumeSpecific
            // 
            this.resumeSpecific.AutoSize = true;
            this.resumeSpecific.Location = new System.Drawing.Point(6, 69);
            this.resumeSpecific.Name = "resumeSpecific";
            this.resumeSpecific.Size = new System.Drawing.Size(51, 17);
            this.resumeSpecific.TabIndex = 8;
            this.resumeSpecific.Text = "Task:";
            this.resumeSpecific.UseVisualStyleBackColor = true;
            this.resumeSpecific.CheckedChanged += new System.EventHandler(this.resumeSpecific_CheckedChanged);
            // 
            // resumeNot
            // 
            this.resumeNot.AutoSize = true;
            this.resumeNot.Checked = true;
            this.resumeNot.Location = new System.Drawing.Point(6, 20);
            this.resumeNot.Name = "resumeNot";
            this.resumeNot.Size = new System.Drawing.Size(174, 17);
            this.resumeNot.TabIndex = 7;
            this.resumeNot.TabStop = true;
            this.resumeNot.Text = "Don't start timing anything else";
            this.resumeNot.UseVisualStyleBackColor = true;
            // 
            // resumeTaskAdd
            // 
            this.resumeTaskAdd.Location = new System.Drawing.Point(438, 67);
            this.resumeTaskAdd.Name = "resumeTaskAdd";
            this.resumeTaskAdd.Size = new System.Drawing.Size(21, 21);
            this.resumeTaskAdd.TabIndex = 13;
            this.resumeTaskAdd.Text = "+";
            this.resumeTaskAdd.UseVisualStyleBackColor = true;
            this.resumeTaskAdd.Visible = false;
            this.resumeTaskAdd.Click += new System.EventHandler(this.resumeTaskAdd_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(235, 71);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Task:";
            this.label6.Visible = false;
            // 
            // resumeProfileAdd
            // 
            this.resumeProfileAdd.Location = new System.Drawing.Point(199, 67);
            this.resumeProfileAdd.Name = "resumeProfileAdd";
            this.resumeProfileAdd.Size = new System.Drawing.Size(21, 21);
            this.resumeProfileAdd.TabIndex = 10;
            this.resumeProfileAdd.Text = "+";
            this.resumeProfileAdd.UseVisualStyleBackColor = true;
            this.resumeProfileAdd.Visible = false;
            this.resumeProfileAdd.Click += new System.EventHandler(this.resumeProfileAdd_Click);
            // 
            // resumeProfile
            // 
            this.resumeProfile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.resumeProfile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.resumeProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resumeProfile.FormattingEnabled = true;
            this.resumeProfile.Location = new System.Drawing.Point(71, 68);
            this.resumeProfile.Name = "resumeProfile";
            this.resumeProfile.Size = new System.Drawing.Size(122, 21);
            this.resumeProfile.TabIndex = 9;
            this.resumeProfile.Visible = false;
            this.resumeProfile.SelectedIndexChanged += new System.EventHandler(this.resumeProfile_SelectedIndexChanged);
            // 
            // ok
            // 
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ok.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ok.Location = new System.Drawing.Point(402, 345);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 15;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // noAwayUntimed
            // 
            this.noAwayUntimed.AutoSize = true;
            this.noAwayUntimed.Location = new System.Drawing.Point(12, 25);
            this.noAwayUntimed.Name = "noAwayUntimed";
            this.noAwayUntimed.Size = new System.Drawing.Size(429, 17);
            this.noAwayUntimed.TabIndex = 0;
            this.noAwayUntimed.Text = "Do not ask about time way in the future if I didn't leave Grindstone timing something";
            this.noAwayUntimed.UseVisualStyleBackColor = true;
            this.noAwayUntimed.CheckedChanged += new System.EventHandler(this.noAwayUntimed_CheckedChanged);
            // 
            // neverAgain
            // 
            this.neverAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.neverAgain.AutoSize = true;
            this.neverAgain.Location = new System.Drawing.Point(12, 349);
            this.neverAgain.Name = "neverAgain";
            this.neverAgain.Size = new System.Drawing.Size(241, 17);
            this.neverAgain.TabIndex = 14;
            this.neverAgain.Text = "Don't ask me what I was doing when I return";
            this.neverAgain.UseVisualStyleBackColor = true;
            this.neverAgain.CheckedChanged += new System.EventHandler(this.neverAgain_CheckedChanged);
            // 
            // resetTimer
            // 
            this.resetTimer.Enabled = true;
            this.resetTimer.Interval = 300000;
            this.resetTimer.Tick += new System.EventHandler(this.resetTimer_Tick);
            // 
            // validator
            // 
            this.validator.UseAnimation = false;
            this.validator.UseFading = false;
            // 
            // whenYouLeft
            // 
            this.whenYouLeft.AutoSize = true;
            this.whenYouLeft.Location = new System.Drawing.Point(12, 26);
            this.whenYouLeft.Name = "whenYouLeft";
            this.whenYouLeft.Size = new System.Drawing.Size(436, 13);
            this.whenYouLeft.TabIndex = 6;
            this.whenYouLeft.Text = "Grindstone is currently configured to ask this whenever you come back to your computer.";
            // 
            // neverAgainToday
            // 
            this.neverAgainToday.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.neverAgainToday.AutoSize = true;
            this.neverAgainToday.Checked = true;
            this.neverAgainToday.Enabled = false;
            this.neverAgainToday.Location = new System.Drawing.Point(252, 348);
            this.neverAgainToday.Name = "neverAgainToday";
            this.neverAgainToday.Size = new System.Drawing.Size(55, 17);
            this.neverAgainToday.TabIndex = 16;
            this.neverAgainToday.TabStop = true;
            this.neverAgainToday.Text = "Today";
            this.neverAgainToday.UseVisualStyleBackColor = true;
            // 
            // neverAgainEver
            // 
            this.neverAgainEver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.neverAgainEver.AutoSize = true;
            this.neverAgainEver.Enabled = false;
            this.neverAgainEver.Location = new System.Drawing.Point(308, 348);
            this.neverAgainEver.Name = "neverAgainEver";
            this.neverAgainEver.Size = new System.Drawing.Size(77, 17);
            this.neverAgainEver.TabIndex = 17;
            this.neverAgainEver.Text = "Ever Again";
            this.neverAgainEver.UseVisualStyleBackColor = true;
            // 
            // contextMenuRTTA
            // 
            this.contextMenuRTTA.Name = "contextMenuRTT";
            this.contextMenuRTTA.Size = new System.Drawing.Size(61, 4);
            // 
            // awayRecentlyTimedTasks
            // 
            this.awayRecentlyTimedTasks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.awayRecentlyTimedTasks.Location = new System.Drawing.Point(436, 42);
            this.awayRecentlyTimedTasks.Name = "awayRecentlyTimedTasks";
            this.awayRecentlyTimedTasks.Size = new System.Drawing.Size(22, 22);
            this.awayRecentlyTimedTasks.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.awayRecentlyTimedTasks.TabIndex = 11;
            this.awayRecentlyTimedTasks.TabStop = false;
            this.awayRecentlyTimedTasks.Click += new System.EventHandler(this.awayRecentlyTimedTasks_Click);
            this.awayRecentlyTimedTasks.Paint += new System.Windows.Forms.PaintEventHandler(this.awayRecentlyTimedTasks_Paint);
            // 
            // resumeRecentlyTimedTasks
            // 
            this.resumeRecentlyTimedTasks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.resumeRecentlyTimedTasks.Location = new System.Drawing.Point(436, 67);
            this.resumeRecentlyTimedTasks.Name = "resumeRecentlyTimedTasks";
            this.resumeRecentlyTimedTasks.Size = new System.Drawing.Size(22, 22);
            this.resumeRecentlyTimedTasks.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.resumeRecentlyTimedTasks.TabIndex = 17;
            this.resumeRecentlyTimedTasks.TabStop = false;
            this.resumeRecentlyTimedTasks.Click += new System.EventHandler(this.resumeRecentlyTimedTasks_Click);
            this.resumeRecentlyTimedTasks.Paint += new System.Windows.Forms.PaintEventHandler(this.resumeRecentlyTimedTasks_Paint);
            // 
            // contextMenuRTTR
            // 
            this.contextMenuRTTR.Name = "contextMenuRTT";
            this.contextMenuRTTR.Size = new System.Drawing.Size(61, 4);
            // 
            // resumeTask
            // 
            this.resumeTask.AllowResizeDropDown = false;
            this.resumeTask.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.resumeTask.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.resumeTask.ControlSize = new System.Drawing.Size(1, 1);
            this.resumeTask.DropDownControl = null;
            this.resumeTask.DropDownSizeMode = CustomComboBox.SizeMode.UseDropDownSize;
            this.resumeTask.DropSize = new System.Drawing.Size(410, 400);
            this.resumeTask.Enabled = false;
            this.resumeTask.FormattingEnabled = true;
            this.resumeTask.Location = new System.Drawing.Point(63, 68);
            this.resumeTask.Name = "resumeTask";
            this.resumeTask.Size = new System.Drawing.Size(366, 21);
            this.resumeTask.TabIndex = 12;
            this.resumeTask.DropDown += new System.EventHandler(this.resumeTask_DropDown);
            // 
            // awayTask
            // 
            this.awayTask.AllowResizeDropDown = false;
            this.awayTask.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.awayTask.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.awayTask.ControlSize = new System.Drawing.Size(1, 1);
            this.awayTask.DropDownControl = null;
            this.awayTask.DropDownSizeMode = CustomComboBox.SizeMode.UseDropDownSize;
            this.awayTask.DropSize = new System.Drawing.Size(410, 400);
            this.awayTask.Enabled = false;
            this.awayTask.FormattingEnabled = true;
            this.awayTask.Location = new System.Drawing.Point(63, 43);
            this.awayTask.Name = "awayTask";
            this.awayTask.Size = new System.Drawing.Size(366, 21);
            this.awayTask.TabIndex = 5;
            this.awayTask.DropDown += new System.EventHandler(this.awayTask_DropDown);
            // 
            // AwayDialog
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.ok;
            this.ClientSize = new System.Drawing.Size(489, 380);
            this.Controls.Add(this.neverAgainEver);
            this.Controls.Add(this.neverAgainToday);
            this.Controls.Add(this.neverAgain);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.resumeGroupBox);
            this.Controls.Add(this.awayGroupBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.whenYouLeft);
            this.Controls.Add(this.noAwayUntimed);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AwayDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome back to your computer!";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AwayDialog_Load);
            this.Shown += new System.EventHandler(this.AwayDialog_Shown);
            this.awayGroupBox.ResumeLayout(false);
            this.awayGroupBox.PerformLayout();
            this.resumeGroupBox.ResumeLayout(false);
            this.resumeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.awayRecentlyTimedTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resumeRecentlyTimedTasks)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox awayGroupBox;
        private System.Windows.Forms.Button awayTaskAdd;
        private CustomComboBox awayTask;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button awayProfileAdd;
        private System.Windows.Forms.ComboBox awayProfile;
        private System.Windows.Forms.RadioButton awayDiscard;
        private System.Windows.Forms.RadioButton awaySave;
        private System.Windows.Forms.GroupBox resumeGroupBox;
        private System.Windows.Forms.RadioButton resumeSpecific;
        private System.Windows.Forms.RadioButton resumeNot;
        private System.Windows.Forms.Button resumeTaskAdd;
        private CustomComboBox resumeTask;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button resumeProfileAdd;
        private System.Windows.Forms.ComboBox resumeProfile;
        private System.Windows.Forms.Button ok;
        private System.Windows.Forms.CheckBox noAwayUntimed;
        private System.Windows.Forms.CheckBox neverAgain;
        private System.Windows.Forms.Timer resetTimer;
        private System.Windows.Forms.ToolTip validator;
        private System.Windows.Forms.Label whenYouLeft;
        private System.Windows.Forms.RadioButton neverAgainToday;
        private System.Windows.Forms.RadioButton neverAgainEver;
        private System.Windows.Forms.RadioButton opResumeAutopilot;
        private System.Windows.Forms.ComboBox resumeAutopilotProfile;
        private System.Windows.Forms.TextBox awayNotesText;
        private System.Windows.Forms.CheckBox awayNotes;
        private System.Windows.Forms.RadioButton resumeAway;
        private System.Windows.Forms.ContextMenuStrip contextMenuRTTA;
        private System.Windows.Forms.PictureBox awayRecentlyTimedTasks;
        private System.Windows.Forms.PictureBox resumeRecentlyTimedTasks;
        private System.Windows.Forms.ContextMenuStrip contextMenuRTTR;
    }
}
